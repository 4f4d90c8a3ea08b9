// Stand-in for the portal's token provider, which keeps the tokens in the browser: here they are
// kept in memory.
using System.Threading.Tasks;

namespace Telnorex.CoffreFort.Portail.DAL;

public class InMemoryTokenProvider : ITokenProvider
{
    public string AccessToken { get; private set; }
    public string RefreshToken { get; private set; }
    public bool KeepAuth { get; private set; }

    public Task SetTokenAsync(string accessToken, string refreshToken, bool keepAuth)
    {
        AccessToken = accessToken;
        RefreshToken = refreshToken;
        KeepAuth = keepAuth;
        return Task.CompletedTask;
    }

    public Task RemoveTokenAsync()
    {
        return SetTokenAsync(null, null, false);
    }
}
