/*
 * Handles portal sign-in, password changes, password reset and sign-out: the login repository
 * talks to the authentication API, and the token provider keeps the access and refresh tokens.
 * LoginUserAsync rejects accounts whose role claim is the plain user role, and it stores tokens
 * only when no password change is pending. When a change is pending, the caller passes the
 * returned model to ChangePasswordUserAsync, which sends the new password with that model's access
 * token and only then stores the tokens.
 */
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Telnorex.CoffreFort.Dtos.Authentication;
using Telnorex.CoffreFort.Portail.DAL;
using Telnorex.CoffreFort.Portail.Model;
using Telnorex.CoffreFort.Portail.Model.Constants;
using Telnorex.CoffreFort.Portail.Model.Exceptions;
using System.IdentityModel.Tokens.Jwt;

namespace Telnorex.CoffreFort.Portail.BLL.Impl;
public class LoginService : ILoginService
{
    private ITokenProvider _tokenProvider;
    private ILoginRepository _loginRepository;
    private IMapper _mapper;

    public LoginService(ITokenProvider tokenProvider, ILoginRepository loginRepository, IMapper mapper)
    {
        _tokenProvider= tokenProvider;
        _loginRepository= loginRepository;
        _mapper= mapper;
    }


    public async Task ChangePasswordUserAsync(UserLoginResponseModel userLoginResponseModel,string password, bool keepAuth)
    {
        await _loginRepository.ChangePasswordUserAsync(new UpdateUserPasswordRequestDto() { Password = password }, userLoginResponseModel.AccessToken);

        await _tokenProvider.SetTokenAsync(userLoginResponseModel.AccessToken, userLoginResponseModel.RefreshToken, keepAuth);
    }

    public async Task<UserLoginResponseModel> LoginUserAsync(string username, string password, bool keepAuth)
    {
        UserLoginRequestDto request = new UserLoginRequestDto() { Login = username, Password = password };

        UserLoginResponseDto token = await _loginRepository.LoginUserAsync(request);
        JwtSecurityTokenHandler tokenHandler = new JwtSecurityTokenHandler();
        // The token's payload is only read here so its claims can be inspected: the first claim of
        // type role decides access, and the null-conditional below keeps a token without that
        // claim from throwing.
        JwtSecurityToken jsonToken = tokenHandler.ReadJwtToken(token.AccessToken);
        var roleClaim = jsonToken.Claims.FirstOrDefault(x => x.Type.Equals("role"));

        if (roleClaim?.Value == UserRoleConstant.User)
        {
            throw new UserRoleException("Seuls les comptes avec le role Admin ou SuperAdmin peuvent accéder au portail");
        }
        
        if (!token.IsChangePasswordRequired)
            await _tokenProvider.SetTokenAsync(token.AccessToken, token.RefreshToken, keepAuth);

        return _mapper.Map<UserLoginResponseModel>(token);
    }

    public async Task LogOutAsync()
    {
        await _tokenProvider.RemoveTokenAsync();
    }

    public async Task ResetPasswordAsync(string userLogin, string code)
    {
        ResetPasswordRequestDto request = new ResetPasswordRequestDto() { UserLogin = userLogin, Code = code };

        await _loginRepository.ResetPasswordAsync(request);
    }
}
