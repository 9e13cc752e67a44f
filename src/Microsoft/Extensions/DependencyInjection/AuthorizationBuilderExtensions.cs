/*
 * Registers both authorization handlers as singletons, so the authorization service runs them for
 * each requirement. They keep no per-request state, so one shared instance is enough.
 */
using Microsoft.AspNetCore.Authorization;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AuthorizationBuilderExtensions
    {
        public static void AddEvrerelAuthorization(this IServiceCollection services)
        {
            services.AddSingleton<IAuthorizationHandler, MelsaZo.Services.Authorization.SameAuthorAuthorizationHandler>();
            services.AddSingleton<IAuthorizationHandler, MelsaZo.Services.Authorization.UserTypeAuthorizationHandler>();
        }
    }
}
