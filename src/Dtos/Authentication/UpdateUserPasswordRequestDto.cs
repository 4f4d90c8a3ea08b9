/*
 * Carries only the new password; the account is named by other means.
 */
namespace Telnorex.CoffreFort.Dtos.Authentication;

public class UpdateUserPasswordRequestDto
{
    public string Password { get; set; }
}
