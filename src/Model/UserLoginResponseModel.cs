/*
 * Sign-in result in model form, mirroring UserLoginResponseDto member for member.
 */
namespace Telnorex.CoffreFort.Portail.Model;

public class UserLoginResponseModel
{
    public string AccessToken { get; set; }
    public string RefreshToken { get; set; }
    public bool IsChangePasswordRequired { get; set; }
}
