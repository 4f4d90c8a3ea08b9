namespace Telnorex.CoffreFort.Portail.Model;

/// <summary>
/// An existing account, with the same members as the one that created it.
/// </summary>
public class UserModel : CreateUserModel
{
}
