/*
 * Builds a principal from three command-line arguments (user id, user type name, and the record's
 * CreateUser) and registers logging, authorization and the Evrerel authorization services. It then
 * prints whether that principal passes each requirement held in UserTypeRequirements' public
 * fields, and a SameAuthorRequirement, against the record.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using MelsaZo.Models;
using MelsaZo.Services.Authorization;

if (args.Length < 3)
{
    Console.WriteLine("usage: dotnet run --project example -- <user id> <user type> <record's CreateUser>");
    return;
}

var services = new ServiceCollection();
services.AddLogging();
services.AddAuthorization();
services.AddEvrerelAuthorization();
var authorization = services.BuildServiceProvider().GetRequiredService<IAuthorizationService>();

var user = new ClaimsPrincipal(new ClaimsIdentity(new[]
{
    new Claim(ClaimTypes.NameIdentifier, args[0]),
    new Claim(nameof(UserType), args[1])
}, "Example"));
var record = new BaseTable { CreateUser = args[2] };

// Each public field is read with a null target, so as static, and cast to UserTypeRequirement; the
// printed labels are the field names.
foreach (var field in typeof(UserTypeRequirements).GetFields())
{
    var result = await authorization.AuthorizeAsync(user, record, (UserTypeRequirement)field.GetValue(null)!);
    Console.WriteLine($"{field.Name}: {result.Succeeded}");
}
Console.WriteLine($"SameAuthor: {(await authorization.AuthorizeAsync(user, record, new SameAuthorRequirement())).Succeeded}");
