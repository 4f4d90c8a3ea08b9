/*
 * An account in API form; the tests expect the model's Email here as Login, LastName as Name and
 * Active as IsActive.
 */
namespace Telnorex.CoffreFort.Dtos.User;

public class UserDto
{
    public string Login { get; set; }
    public bool LoginSpecified { get; set; }
    public string Name { get; set; }
    public string FirstName { get; set; }
    public string Company { get; set; }
    public string Role { get; set; }
    public bool IsActive { get; set; }
}
