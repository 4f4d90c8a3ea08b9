/*
 * Maps login response DTOs to the portal model by matching member names; LoginService uses this
 * map after a successful login.
 */
using AutoMapper;
using Telnorex.CoffreFort.Dtos.Authentication;
using Telnorex.CoffreFort.Portail.Model;

namespace Telnorex.CoffreFort.Portail.BLL.Impl.MappingsProfiles;
public class UserLoginResponseProfile : Profile
{
    public UserLoginResponseProfile()
    {
        CreateMap<UserLoginResponseDto, UserLoginResponseModel>();
    }
}
