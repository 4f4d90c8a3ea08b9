// Stand-in for the portal's data-access layer, which calls the vault's web API: one in-memory store
// of accounts, terms and contracts. Its sign-in answers unsigned tokens; it is no security server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using Telnorex.CoffreFort.Dtos.Authentication;
using Telnorex.CoffreFort.Dtos.DocumentDeadLines;
using Telnorex.CoffreFort.Dtos.User;
using Telnorex.CoffreFort.Dtos.UserDocument;
using Telnorex.CoffreFort.Portail.Model.Constants;

namespace Telnorex.CoffreFort.Portail.DAL;

public class InMemoryCoffreFortApi : ICoffreFortApiRepository, ILoginRepository
{
    private class Account
    {
        public UserDto User;
        public string Password;
        public bool IsChangePasswordRequired;
    }

    private readonly List<Account> _accounts = new();
    private readonly List<(string Login, DocumentDeadLinesDto Term)> _terms = new();
    private int _lastTermId;

    /// <summary>Filled by the caller: the library has no call that creates a contract.</summary>
    public List<UserContractDto> Contracts { get; } = new();
    public List<string> RemindedLogins { get; } = new();

    private Account FindOrDefault(string login)
    {
        return _accounts.FirstOrDefault(a => a.User.Login == login);
    }

    private Account Find(string login)
    {
        return FindOrDefault(login) ?? throw new KeyNotFoundException(login);
    }

    public Task CreateUserAsync(CreateUserRequestDto request)
    {
        if (FindOrDefault(request.User.Login) != null)
            throw new InvalidOperationException("Login already used");

        _accounts.Add(new Account { User = request.User });
        return Task.CompletedTask;
    }

    public Task<List<UserDto>> GetListUsersAsync()
    {
        return Task.FromResult(_accounts.Select(a => a.User).ToList());
    }

    public Task<UserDto> GetUserByLoginAsync(string login)
    {
        return Task.FromResult(FindOrDefault(login)?.User);
    }

    public Task UpdateUserAsync(UserDto user, string login)
    {
        UserDto stored = Find(login).User;
        stored.Name = user.Name;
        stored.FirstName = user.FirstName;
        stored.Company = user.Company;
        stored.Role = user.Role;
        stored.IsActive = user.IsActive;
        if (user.LoginSpecified)
            stored.Login = user.Login;
        return Task.CompletedTask;
    }

    public Task DeleteUserAsync(string login)
    {
        _accounts.Remove(Find(login));
        return Task.CompletedTask;
    }

    public Task UpdateUserPasswordAsync(string login, UpdateUserPasswordRequestDto request)
    {
        return SetPasswordAsync(login, request.Password, true);
    }

    public Task<List<string>> GetRolesAsync()
    {
        return Task.FromResult(new List<string> { "SuperAdmin", "Admin", UserRoleConstant.User });
    }

    public Task<List<string>> GetCompaniesAsync()
    {
        return Task.FromResult(_accounts.Select(a => a.User.Company).Where(c => c != null).Distinct().ToList());
    }

    public Task CreateTermAsync(string login, DocumentDeadLinesDto term)
    {
        term.Id = ++_lastTermId;
        _terms.Add((login, term));
        return Task.CompletedTask;
    }

    public Task<List<DocumentDeadLinesDto>> GetDocumentDeadLinesAsync(string login)
    {
        return Task.FromResult(_terms.Where(t => t.Login == login).Select(t => t.Term).ToList());
    }

    public Task UpdateDocumentDeadLineAsync(DocumentDeadLinesDto term)
    {
        int index = _terms.FindIndex(t => t.Term.Id == term.Id);
        _terms[index] = (_terms[index].Login, term);
        return Task.CompletedTask;
    }

    public Task DeleteDocumentDeadLineAsync(int? documentDeadLineId)
    {
        _terms.RemoveAll(t => t.Term.Id == documentDeadLineId);
        return Task.CompletedTask;
    }

    /// <summary>One term a line: login;label;yyyy-MM-dd, the date in UTC.</summary>
    public async Task ImportMassDocumentDeadLineAsync(byte[] file, TimeSpan noticePeriod)
    {
        string[] lines = Encoding.UTF8.GetString(file).Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        foreach (string[] fields in lines.Select(l => l.Split(';')))
        {
            DateTime deadLine = DateTime.ParseExact(fields[2], "yyyy-MM-dd", CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            await CreateTermAsync(fields[0], new DocumentDeadLinesDto { Label = fields[1], DeadLine = deadLine, NoticePerdiod = noticePeriod });
        }
    }

    public Task<List<UserContractDto>> GetAllContractsAsync()
    {
        return Task.FromResult(Contracts.ToList());
    }

    private int Remind(IEnumerable<UserContractDto> contracts)
    {
        int before = RemindedLogins.Count;
        RemindedLogins.AddRange(contracts.Select(c => c.Login));
        return RemindedLogins.Count - before;
    }

    public Task<int> SendRemiderAsync()
    {
        return Task.FromResult(Remind(Contracts));
    }

    public Task<int> SendRemiderByCompanyAsync(string company)
    {
        return Task.FromResult(Remind(Contracts.Where(c => c.Company == company)));
    }

    public Task SendRemiderAsync(UserContractDto contract)
    {
        Remind(new[] { contract });
        return Task.CompletedTask;
    }

    public Task<UserLoginResponseDto> LoginUserAsync(UserLoginRequestDto request)
    {
        Account account = FindOrDefault(request.Login);
        if (account?.Password == null || account.Password != request.Password)
            throw new UnauthorizedAccessException("Wrong login or password");

        var claims = new List<Claim> { new Claim("unique_name", account.User.Login) };
        if (account.User.Role != null)
            claims.Add(new Claim("role", account.User.Role));

        return Task.FromResult(new UserLoginResponseDto
        {
            AccessToken = new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(claims: claims)),
            RefreshToken = Guid.NewGuid().ToString("N"),
            IsChangePasswordRequired = account.IsChangePasswordRequired
        });
    }

    public Task ChangePasswordUserAsync(UpdateUserPasswordRequestDto request, string accessToken)
    {
        string login = new JwtSecurityTokenHandler().ReadJwtToken(accessToken).Claims.First(c => c.Type == "unique_name").Value;
        return SetPasswordAsync(login, request.Password, false);
    }

    public Task ResetPasswordAsync(ResetPasswordRequestDto request)
    {
        return SetPasswordAsync(request.UserLogin, request.Code, true);
    }

    private Task SetPasswordAsync(string login, string password, bool changeRequired)
    {
        Account account = Find(login);
        account.Password = password;
        account.IsChangePasswordRequired = changeRequired;
        return Task.CompletedTask;
    }
}
