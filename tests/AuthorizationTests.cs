/*
 * Drives the Evrerel handlers through the real IAuthorizationService. Type requirements must grant
 * only their listed types. Unlisted types leave the result unsucceeded without an explicit fail.
 * An unknown type claim or a default-constructed requirement ends in an explicit failure. The
 * author requirement grants only the record's creator.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using MelsaZo.Models;
using MelsaZo.Services.Authorization;
using Xunit;

namespace MelsaZo.Tests
{
    public class AuthorizationTests
    {
        /// <summary>
        /// Builds a fresh container on every call, so no state carries between assertions; the
        /// principal has only the id and type claims.
        /// </summary>
        private static Task<AuthorizationResult> Authorize(string userId, string userType, BaseTable? resource, IAuthorizationRequirement requirement)
        {
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddAuthorization();
            services.AddEvrerelAuthorization();
            var user = new ClaimsPrincipal(new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.NameIdentifier, userId),
                new Claim(nameof(UserType), userType)
            }, "Test"));
            return services.BuildServiceProvider().GetRequiredService<IAuthorizationService>()
                .AuthorizeAsync(user, resource, new[] { requirement });
        }

        [Fact]
        public async Task UserTypeRequirementGrantsOnlyListedTypes()
        {
            Assert.True((await Authorize("7", "Customs", null, UserTypeRequirements.InnerOrCustoms)).Succeeded);
            var unlisted = await Authorize("7", "Vendor", null, UserTypeRequirements.InnerOrCustoms);
            Assert.False(unlisted.Succeeded);
            // An unlisted type leaves the requirement unmet without FailCalled, unlike the
            // explicit failures below.
            Assert.False(unlisted.Failure!.FailCalled);
            // A number is not a type's name, so the user's type is unknown.
            Assert.True((await Authorize("7", "3", null, UserTypeRequirements.Vendor)).Failure!.FailCalled);
            // Even with a valid type, a default-constructed requirement fails explicitly.
            Assert.True((await Authorize("7", "Inner", null, new UserTypeRequirement())).Failure!.FailCalled);
        }

        [Fact]
        public async Task SameAuthorRequirementGrantsOnlyTheCreator()
        {
            var record = new BaseTable { CreateUser = "7" };
            Assert.True((await Authorize("7", "Inner", record, new SameAuthorRequirement())).Succeeded);
            // Same type but an id differing from CreateUser is not granted.
            Assert.False((await Authorize("8", "Inner", record, new SameAuthorRequirement())).Succeeded);
        }
    }
}
