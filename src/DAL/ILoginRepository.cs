/*
 * Sign-in calls in DTO form; the password change takes no login, only the new password and an
 * access token.
 */
using System.Threading.Tasks;
using Telnorex.CoffreFort.Dtos.Authentication;

namespace Telnorex.CoffreFort.Portail.DAL;

public interface ILoginRepository
{
    Task<UserLoginResponseDto> LoginUserAsync(UserLoginRequestDto request);
    Task ChangePasswordUserAsync(UpdateUserPasswordRequestDto request, string accessToken);
    Task ResetPasswordAsync(ResetPasswordRequestDto request);
}
