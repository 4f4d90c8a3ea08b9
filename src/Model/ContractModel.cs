/*
 * A contract in model form: a login and a company.
 */
namespace Telnorex.CoffreFort.Portail.Model;

public class ContractModel
{
    public string Login { get; set; }
    public string Company { get; set; }
}
