/*
 * Grants a requirement when the user's type, read by GetUserType, is one of the types the
 * requirement lists. UserTypeRequirements holds prebuilt requirements for common sets of types.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using MelsaZo.Extensions;
using MelsaZo.Models;

namespace MelsaZo.Services.Authorization
{
    public class UserTypeAuthorizationHandler : AuthorizationHandler<UserTypeRequirement>
    {
        protected override Task HandleRequirementAsync(AuthorizationHandlerContext context, UserTypeRequirement requirement)
        {
            var userType = context.User.GetUserType();
            // Fail marks the whole authorization as failed even if other handlers succeed, so an
            // unknown user type or an empty list denies outright.
            if (userType == UserType.None || requirement.UserType == null || requirement.UserType.Length == 0)
            {
                context.Fail();
            }
            else if (requirement.UserType.Any(f => f == userType))
            {
                // For example, InnerOrCustoms passes a Customs user, while a Vendor user matches
                // nothing and leaves the requirement unmet rather than failed.
                context.Succeed(requirement);
            }
            return Task.CompletedTask;
        }
    }

    public static class UserTypeRequirements
    {
        public static UserTypeRequirement Inner = new UserTypeRequirement(UserType.Inner);
        public static UserTypeRequirement Customs = new UserTypeRequirement(UserType.Customs);
        public static UserTypeRequirement InnerOrCustoms = new UserTypeRequirement(UserType.Inner, UserType.Customs);
        public static UserTypeRequirement Vendor = new UserTypeRequirement(UserType.Vendor);
        public static UserTypeRequirement Customer = new UserTypeRequirement(UserType.Customer);
        public static UserTypeRequirement External = new UserTypeRequirement(UserType.Customer, UserType.Vendor);
    }

    public class UserTypeRequirement : IAuthorizationRequirement
    {
        public UserType[] UserType { get; set; }
        /// <summary>
        /// Each argument is one allowed type; passing none gives an empty array, which the handler
        /// fails.
        /// </summary>
        public UserTypeRequirement(params UserType[] userType)
        {
            UserType = userType;
        }
    }
}
