/*
 * A resource-based check that succeeds only when the current user's id, from GetUserId, equals the
 * resource's CreateUser. On a mismatch it neither succeeds nor fails, so another handler may still
 * grant the requirement.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using MelsaZo.Extensions;
using MelsaZo.Models;

namespace MelsaZo.Services.Authorization
{
    public class SameAuthorAuthorizationHandler : AuthorizationHandler<SameAuthorRequirement, BaseTable>
    {
        protected override Task HandleRequirementAsync(AuthorizationHandlerContext context, SameAuthorRequirement requirement, BaseTable resource)
        {
            if (context.User.GetUserId() == resource.CreateUser)
            {
                context.Succeed(requirement);
            }
            return Task.CompletedTask;
        }
    }

    public class SameAuthorRequirement : IAuthorizationRequirement
    {
    }
}
