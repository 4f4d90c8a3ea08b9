/*
 * Account fields as they are entered; the tests expect Email to be sent as the login and LastName
 * as Name.
 */
namespace Telnorex.CoffreFort.Portail.Model;

public class CreateUserModel
{
    public string Email { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Company { get; set; }
    public string Role { get; set; }
    public bool Active { get; set; }
}
