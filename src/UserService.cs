/*
 * Provides user administration for the portal by passing each request to the API repository and
 * mapping between portal models and the repository's DTOs with AutoMapper. The user list comes
 * back sorted, while roles and companies are returned exactly as the repository gives them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Telnorex.CoffreFort.Dtos.Authentication;
using Telnorex.CoffreFort.Portail.DAL;
using Telnorex.CoffreFort.Portail.Model;

namespace Telnorex.CoffreFort.Portail.BLL.Impl;
public class UserService : IUserService
{
    private ICoffreFortApiRepository _apiRepository;
    private IMapper _mapper;

    public UserService(ICoffreFortApiRepository apiRepository, IMapper mapper)
    {
        _apiRepository = apiRepository;
        _mapper = mapper;
    }

    public Task CreateUserAsync(CreateUserModel newUser)
    {
        return _apiRepository.CreateUserAsync(_mapper.Map<CreateUserRequestDto>(newUser));
    }

    public async Task<List<UserModel>> GetListUsersAsync()
    {
        var result = _mapper.Map<List<UserModel>>(await _apiRepository.GetListUsersAsync());
        // Sorting happens after mapping, by LastName with the default string ordering; users with
        // the same last name keep the repository's order because OrderBy is stable.
        return result.OrderBy(x => x.LastName).ToList();
    }

    public Task<List<string>> GetRolesAsync()
    {
        return _apiRepository.GetRolesAsync();
    }

    public Task<List<string>> GetCompaniesAsync()
    {
        return _apiRepository.GetCompaniesAsync();
    }

    public Task UpdateUserAsync(UserModel user)
    {
        // The user's Email is passed as a separate argument next to the mapped DTO.
        return _apiRepository.UpdateUserAsync(_mapper.Map<Dtos.User.UserDto>(user), user.Email);
    }

    public async Task<UserModel> GetUserByLoginAsync(string login)
    {
        return _mapper.Map<UserModel>(await _apiRepository.GetUserByLoginAsync(login));
    }

    public Task DeleteUserAsync(string userLogin)
    {
        return _apiRepository.DeleteUserAsync(userLogin);
    }

    public Task UpdateUserPasswordAsync(string loginUser, string newPassword)
    {
        UpdateUserPasswordRequestDto request = new UpdateUserPasswordRequestDto();
        request.Password = newPassword;

        return _apiRepository.UpdateUserPasswordAsync(loginUser, request);
    }
}
