/*
 * A contract in API form, tied to a login and a company.
 */
namespace Telnorex.CoffreFort.Dtos.UserDocument;

public class UserContractDto
{
    public string Login { get; set; }
    public string Company { get; set; }
}
