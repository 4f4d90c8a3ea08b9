/*
 * Sign-in answer: both tokens and whether the password must be changed first.
 */
namespace Telnorex.CoffreFort.Dtos.Authentication;

public class UserLoginResponseDto
{
    public string AccessToken { get; set; }
    public string RefreshToken { get; set; }
    public bool IsChangePasswordRequired { get; set; }
}
