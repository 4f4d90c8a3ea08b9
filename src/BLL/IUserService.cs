/*
 * Account operations in model form: creating, listing, reading, updating and deleting users by
 * login, setting a user's password, and listing the roles and companies offered for an account.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Telnorex.CoffreFort.Portail.Model;

namespace Telnorex.CoffreFort.Portail.BLL;

public interface IUserService
{
    Task CreateUserAsync(CreateUserModel newUser);
    Task<List<UserModel>> GetListUsersAsync();
    Task<List<string>> GetRolesAsync();
    Task<List<string>> GetCompaniesAsync();
    Task UpdateUserAsync(UserModel user);
    Task<UserModel> GetUserByLoginAsync(string login);
    Task DeleteUserAsync(string userLogin);
    Task UpdateUserPasswordAsync(string loginUser, string newPassword);
}
