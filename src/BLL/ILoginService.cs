/*
 * Sign-in operations: signing in and changing the password with a keepAuth flag, signing out, and
 * setting a password from a reset code.
 */
using System.Threading.Tasks;
using Telnorex.CoffreFort.Portail.Model;

namespace Telnorex.CoffreFort.Portail.BLL;

public interface ILoginService
{
    Task ChangePasswordUserAsync(UserLoginResponseModel userLoginResponseModel, string password, bool keepAuth);
    Task<UserLoginResponseModel> LoginUserAsync(string username, string password, bool keepAuth);
    Task LogOutAsync();
    Task ResetPasswordAsync(string userLogin, string code);
}
