/*
 * Exposes contract operations to the portal by passing each call to the API repository. AutoMapper
 * turns the repository's DTOs into a ContractModel list on the way in and turns a ContractModel
 * back into a UserContractDto on the way out, using ContractsProfile for both directions.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using Telnorex.CoffreFort.Portail.DAL;
using Telnorex.CoffreFort.Portail.Model;

namespace Telnorex.CoffreFort.Portail.BLL.Impl;
public class ContractService : IContractService
{
    protected ICoffreFortApiRepository ApiRepository { get; set; }
    protected IMapper Mapper { get; set; }

    public ContractService(ICoffreFortApiRepository apiRepository, IMapper mapper)
    {
        ApiRepository = apiRepository;
        Mapper = mapper;
    }

    public async Task<List<ContractModel>> GetAllContractsAsync()
    {
        var dtos = await ApiRepository.GetAllContractsAsync();

        // The whole list is mapped in one call, and each element goes through the UserContractDto
        // to ContractModel map.
        return Mapper.Map<List<ContractModel>>(dtos);
    }

    public Task<int> SendRemiderAsync()
    {
        return ApiRepository.SendRemiderAsync();
    }

    public Task<int> SendRemiderByCompanyAsync(string company)
    {
        return ApiRepository.SendRemiderByCompanyAsync(company);
    }

    public Task SendRemiderAsync(ContractModel contrat)
    {
        return ApiRepository.SendRemiderAsync(Mapper.Map<Dtos.UserDocument.UserContractDto>(contrat));
    }
}
