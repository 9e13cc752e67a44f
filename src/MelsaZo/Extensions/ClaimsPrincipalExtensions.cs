/*
 * Reads the user id from the NameIdentifier claim and the user type from a claim named UserType.
 */
using System.Security.Claims;
using MelsaZo.Models;

namespace MelsaZo.Extensions
{
    public static class ClaimsPrincipalExtensions
    {
        public static string? GetUserId(this ClaimsPrincipal user)
        {
            return user.FindFirst(ClaimTypes.NameIdentifier)?.Value;
        }

        public static UserType GetUserType(this ClaimsPrincipal user)
        {
            var value = user.FindFirst(nameof(UserType))?.Value;
            // Matching is exact against enum names, so "3" or a missing claim yields None.
            return Enum.GetValues<UserType>().FirstOrDefault(f => f.ToString() == value);
        }
    }
}
