/*
 * Sign-in request with the account login and its password.
 */
namespace Telnorex.CoffreFort.Dtos.Authentication;

public class UserLoginRequestDto
{
    public string Login { get; set; }
    public string Password { get; set; }
}
