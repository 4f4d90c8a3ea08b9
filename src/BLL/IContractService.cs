/*
 * Contract operations on ContractModel: listing them, and reminders to every contract, to one
 * company's, or to one contract.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Telnorex.CoffreFort.Portail.Model;

namespace Telnorex.CoffreFort.Portail.BLL;

public interface IContractService
{
    Task<List<ContractModel>> GetAllContractsAsync();
    Task<int> SendRemiderAsync();
    Task<int> SendRemiderByCompanyAsync(string company);
    Task SendRemiderAsync(ContractModel contrat);
}
