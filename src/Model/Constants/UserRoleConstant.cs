/*
 * Role name constants; the tests expect an account with role User to be refused at sign-in.
 */
namespace Telnorex.CoffreFort.Portail.Model.Constants;

public static class UserRoleConstant
{
    public const string User = "User";
}
