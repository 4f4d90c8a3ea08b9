/*
 * Sets up AutoMapper maps between the portal's user models and the user DTOs. A create form is
 * mapped to a UserDto, and a UserDto can be mapped to a UserModel and back. Last name maps to
 * Name, Active to IsActive, and Email to Login. The profile must be registered with the mapper
 * configuration before any of these maps can be used.
 */
using AutoMapper;
using Telnorex.CoffreFort.Dtos.Authentication;
using Telnorex.CoffreFort.Dtos.User;
using Telnorex.CoffreFort.Portail.Model;

namespace Telnorex.CoffreFort.Portail.BLL.Impl.MappingsProfiles
{
    public class UserProfile : Profile
    {
        public UserProfile()
        {
            CreateMap<CreateUserModel, UserDto>()
                 .ForMember(dest => dest.Name, otp => otp.MapFrom(src => src.LastName))
                 .ForMember(dest => dest.IsActive, otp => otp.MapFrom(src => src.Active))
                 .ForMember(dest => dest.Login, otp => otp.MapFrom(src => src.Email));

            // Mapping the whole source into User makes AutoMapper reuse the
            // CreateUserModel-to-UserDto map above, so that map must stay defined.
            CreateMap<CreateUserModel, CreateUserRequestDto>()
                 .ForMember(dest => dest.User, otp => otp.MapFrom(src => src));

            CreateMap<UserDto, UserModel>()
                 .ForMember(dest => dest.LastName, otp => otp.MapFrom(src => src.Name))
                 .ForMember(dest => dest.Active, otp => otp.MapFrom(src => src.IsActive))
                 .ForMember(dest => dest.Email, otp => otp.MapFrom(src => src.Login))
                 .ReverseMap()
                 .ForMember(dest => dest.Name, otp => otp.MapFrom(src => src.LastName))
                 .ForMember(dest => dest.IsActive, otp => otp.MapFrom(src => src.Active))
                 .ForMember(dest => dest.Login, otp => otp.Ignore())
                 .ForMember(dest => dest.LoginSpecified, otp => otp.MapFrom(src => false));
        }
    }

    
}
