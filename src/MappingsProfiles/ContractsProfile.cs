/*
 * Registers a two-way AutoMapper map between UserContractDto and ContractModel that matches
 * members by name in both directions.
 */
using AutoMapper;
using Telnorex.CoffreFort.Dtos.UserDocument;
using Telnorex.CoffreFort.Portail.Model;

namespace Telnorex.CoffreFort.Portail.BLL.Impl.MappingsProfiles;
public class ContractsProfile : Profile
{
    public ContractsProfile() 
    {
        CreateMap<UserContractDto, ContractModel>()
            .ReverseMap();
    }
}
