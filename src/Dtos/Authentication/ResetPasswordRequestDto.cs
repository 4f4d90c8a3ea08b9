/*
 * Password-reset request: the account login and its reset code.
 */
namespace Telnorex.CoffreFort.Dtos.Authentication;

public class ResetPasswordRequestDto
{
    public string UserLogin { get; set; }
    public string Code { get; set; }
}
