/*
 * Stores or removes a session's access and refresh tokens and its keepAuth flag.
 */
using System.Threading.Tasks;

namespace Telnorex.CoffreFort.Portail.DAL;

public interface ITokenProvider
{
    Task SetTokenAsync(string accessToken, string refreshToken, bool keepAuth);
    Task RemoveTokenAsync();
}
