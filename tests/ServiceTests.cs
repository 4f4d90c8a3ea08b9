/*
 * Drives the services and then reads the in-memory store or token holder directly, to check what
 * the services sent or kept. The tests cover the first-sign-in and reset password flows, refusal
 * by role, how account fields are renamed and ordered, how the notice enum maps to and from spans,
 * term import, and contract reminders.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using AutoMapper;
using Telnorex.CoffreFort.Dtos.DocumentDeadLines;
using Telnorex.CoffreFort.Dtos.User;
using Telnorex.CoffreFort.Dtos.UserDocument;
using Telnorex.CoffreFort.Portail.BLL.Impl;
using Telnorex.CoffreFort.Portail.BLL.Impl.Extensions;
using Telnorex.CoffreFort.Portail.BLL.Impl.MappingsProfiles;
using Telnorex.CoffreFort.Portail.DAL;
using Telnorex.CoffreFort.Portail.Model;
using Telnorex.CoffreFort.Portail.Model.Enum;
using Telnorex.CoffreFort.Portail.Model.Exceptions;
using Xunit;

namespace Telnorex.CoffreFort.Portail.BLL.Tests;

/// <summary>
/// The services joined as the portal joins them, over the in-memory vault API.
/// </summary>
public class ServiceTests
{
    /// <summary>
    /// Local kind, so converting to UTC moves the clock in any zone that is not UTC. DateTime
    /// equality ignores Kind, so a read-back date matches this only if it shows 10:00 again. For
    /// example, in a UTC+2 zone the date is sent as 08:00 UTC and must come back as 10:00.
    /// </summary>
    private static readonly DateTime _limit = new DateTime(2027, 3, 31, 10, 0, 0, DateTimeKind.Local);
    private readonly IMapper _mapper = new MapperConfiguration(cfg => cfg.AddMaps(typeof(UserProfile).Assembly)).CreateMapper();
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts with an empty store, term ids
    /// counted from 1, and no tokens.
    /// </summary>
    private readonly InMemoryCoffreFortApi _api = new();
    private readonly InMemoryTokenProvider _tokens = new();
    private readonly UserService _users;
    private readonly LoginService _login;
    private readonly TermService _terms;
    private readonly ContractService _contracts;

    public ServiceTests()
    {
        _users = new UserService(_api, _mapper);
        _login = new LoginService(_tokens, _api, _mapper);
        _terms = new TermService(_api, _mapper);
        _contracts = new ContractService(_api, _mapper);
    }

    /// <summary>
    /// Creates an account through UserService with first name Jo and, unless given, role Admin and
    /// company Acme; pass null as role for an account with no role.
    /// </summary>
    private Task CreateUserAsync(string email, string lastName, string role = "Admin", string company = "Acme")
    {
        return _users.CreateUserAsync(new CreateUserModel { Email = email, FirstName = "Jo", LastName = lastName, Company = company, Role = role, Active = true });
    }

    // Sign-in

    [Fact]
    public async Task FirstSignInThenSignInAndOut()
    {
        await CreateUserAsync("admin@acme.fr", "Martin");
        // A password set through UserService must be changed at the next sign-in.
        await _users.UpdateUserPasswordAsync("admin@acme.fr", "Temp-1");

        UserLoginResponseModel first = await _login.LoginUserAsync("admin@acme.fr", "Temp-1", false);
        Assert.True(first.IsChangePasswordRequired);
        // While a password change is pending, the sign-in is expected to store no token.
        Assert.Null(_tokens.AccessToken);
        await _login.ChangePasswordUserAsync(first, "Secret-1", false);
        // Changing the password is expected to store the tokens of the sign-in it came from, with
        // the keepAuth value given here.
        Assert.Equal((first.AccessToken, first.RefreshToken), (_tokens.AccessToken, _tokens.RefreshToken));
        await Assert.ThrowsAsync<UnauthorizedAccessException>(() => _login.LoginUserAsync("admin@acme.fr", "Temp-1", true));

        UserLoginResponseModel session = await _login.LoginUserAsync("admin@acme.fr", "Secret-1", true);
        Assert.False(session.IsChangePasswordRequired);
        Assert.Equal((session.AccessToken, session.RefreshToken, true), (_tokens.AccessToken, _tokens.RefreshToken, _tokens.KeepAuth));

        await _login.LogOutAsync();
        Assert.Equal((null, null), (_tokens.AccessToken, _tokens.RefreshToken));
    }

    [Fact]
    public async Task ResetCodeSignsInWithAChangeRequired()
    {
        await CreateUserAsync("admin@acme.fr", "Martin");

        // The reset code becomes the password, still to be changed.
        await _login.ResetPasswordAsync("admin@acme.fr", "CODE-42");

        Assert.True((await _login.LoginUserAsync("admin@acme.fr", "CODE-42", false)).IsChangePasswordRequired);
    }

    [Fact]
    public async Task PlainUserRoleIsRefusedAndNoRoleIsLetThrough()
    {
        // Paul is still Admin while he changes his password, so Secret-1 later signs in with no
        // change pending. Signing out empties the token holder, so the null check further down
        // sees only what the refused sign-in did.
        await CreateUserAsync("paul@acme.fr", "Durand");
        await _login.ResetPasswordAsync("paul@acme.fr", "CODE-1");
        await _login.ChangePasswordUserAsync(await _login.LoginUserAsync("paul@acme.fr", "CODE-1", true), "Secret-1", true);
        await _login.LogOutAsync();
        UserModel paul = await _users.GetUserByLoginAsync("paul@acme.fr");
        paul.Role = "User";
        await _users.UpdateUserAsync(paul);

        // Only the role differs from a sign-in that works, so the refusal comes from the role
        // User.
        await Assert.ThrowsAsync<UserRoleException>(() => _login.LoginUserAsync("paul@acme.fr", "Secret-1", true));
        Assert.Null(_tokens.AccessToken);

        // An account with no role is expected to sign in, not be refused.
        await CreateUserAsync("norole@acme.fr", "Petit", null);
        await _login.ResetPasswordAsync("norole@acme.fr", "CODE-2");
        Assert.NotNull(await _login.LoginUserAsync("norole@acme.fr", "CODE-2", true));
    }

    // Accounts

    [Fact]
    public async Task CreatedUserArrivesUnderTheApiNames()
    {
        await CreateUserAsync("paul@acme.fr", "Durand", "User");

        UserDto stored = await _api.GetUserByLoginAsync("paul@acme.fr");
        // Email arrives as Login, LastName as Name and Active as IsActive.
        Assert.Equal(("paul@acme.fr", "Durand", "Jo", "Acme", "User", true),
            (stored.Login, stored.Name, stored.FirstName, stored.Company, stored.Role, stored.IsActive));
    }

    [Fact]
    public async Task UsersAreListedByLastNameAndFoundByLogin()
    {
        await CreateUserAsync("zoe@acme.fr", "Zola");
        await CreateUserAsync("ada@acme.fr", "Adam");

        // Zola was created first and the store lists accounts in creation order, so Adam coming
        // first means the service sorts by last name.
        Assert.Equal(new[] { "Adam", "Zola" }, (await _users.GetListUsersAsync()).Select(u => u.LastName));
        UserModel found = await _users.GetUserByLoginAsync("zoe@acme.fr");
        Assert.Equal(("zoe@acme.fr", "Zola", true), (found.Email, found.LastName, found.Active));
    }

    [Fact]
    public async Task UpdateKeepsTheLogin()
    {
        await CreateUserAsync("paul@acme.fr", "Durand");
        UserModel user = await _users.GetUserByLoginAsync("paul@acme.fr");
        user.LastName = "Dupont";
        user.Active = false;

        await _users.UpdateUserAsync(user);

        // The account is read back under its first login; if the update had changed the login,
        // this lookup would return null.
        UserDto stored = await _api.GetUserByLoginAsync("paul@acme.fr");
        Assert.Equal(("Dupont", false), (stored.Name, stored.IsActive));
    }

    [Fact]
    public async Task DeleteOneUserAndSetAnotherOnesPassword()
    {
        await CreateUserAsync("paul@acme.fr", "Durand");
        await CreateUserAsync("lea@acme.fr", "Leroy");

        await _users.DeleteUserAsync("paul@acme.fr");
        await _users.UpdateUserPasswordAsync("lea@acme.fr", "Given-1");

        // A deleted login is expected to read back as null, with no exception.
        Assert.Null(await _users.GetUserByLoginAsync("paul@acme.fr"));
        Assert.True((await _login.LoginUserAsync("lea@acme.fr", "Given-1", false)).IsChangePasswordRequired);
    }

    [Fact]
    public async Task RolesAndCompaniesOfferedForAnAccount()
    {
        await CreateUserAsync("paul@acme.fr", "Durand");
        await CreateUserAsync("max@globex.fr", "Moreau", company: "Globex");

        // Roles come back in the store's order, and companies as the distinct companies of
        // existing accounts, in creation order.
        Assert.Equal(new[] { "SuperAdmin", "Admin", "User" }, await _users.GetRolesAsync());
        Assert.Equal(new[] { "Acme", "Globex" }, await _users.GetCompaniesAsync());
    }

    // Terms

    [Fact]
    public async Task AddedTermComesBackWithItsNameDateAndNotice()
    {
        await _terms.AddTermAsync("paul@acme.fr", new TermModel { Name = "Bail", LimitDate = _limit, DeadLineNotif = DeadLineNotifType.AvantUnMois });

        DocumentDeadLinesDto sent = (await _api.GetDocumentDeadLinesAsync("paul@acme.fr")).Single();
        // AvantUnMois is expected to go out as a 30-day notice, with the limit date converted to
        // UTC.
        Assert.Equal((TimeSpan.FromDays(30), _limit.ToUniversalTime()), (sent.NoticePerdiod, sent.DeadLine));
        TermModel term = (await _terms.GetDocumentDeadLinesAsync("paul@acme.fr")).Single();
        Assert.Equal(("Bail", _limit, DeadLineNotifType.AvantUnMois), (term.Name, term.LimitDate, term.DeadLineNotif));
    }

    [Fact]
    public async Task UpdateOneTermAndDeleteAnother()
    {
        // No DeadLineNotif is set, so both terms hold the enum's first member, AvantSemaine.
        await _terms.AddTermAsync("paul@acme.fr", new TermModel { Name = "Bail", LimitDate = _limit });
        await _terms.AddTermAsync("paul@acme.fr", new TermModel { Name = "Assurance", LimitDate = _limit });
        // The store lists terms in creation order, so terms[0] is Bail (id 1) and terms[1] is
        // Assurance (id 2).
        TermModel[] terms = (await _terms.GetDocumentDeadLinesAsync("paul@acme.fr")).ToArray();
        terms[0].Name = "Bail renouvelé";
        terms[0].DeadLineNotif = DeadLineNotifType.AvantTroisMois;

        // The update is expected to keep the term's id and owner; the delete then removes only
        // Assurance.
        await _terms.UpdateDocumentDeadLineAsync(terms[0]);
        await _terms.DeleteDocumentDeadLineAsync(terms[1].Id);

        TermModel left = (await _terms.GetDocumentDeadLinesAsync("paul@acme.fr")).Single();
        Assert.Equal((terms[0].Id, "Bail renouvelé", DeadLineNotifType.AvantTroisMois), (left.Id, left.Name, left.DeadLineNotif));
    }

    [Fact]
    public async Task ImportedTermsShareOneNotice()
    {
        // Three lines in login;label;date form, split by bare line feeds, two of them Paul's.
        byte[] file = Encoding.UTF8.GetBytes("paul@acme.fr;Bail;2027-01-15\nlea@acme.fr;Mutuelle;2027-02-01\npaul@acme.fr;Assurance;2027-03-01");

        await _terms.ImportTerms(file, DeadLineNotifType.AvantQuinzaine);

        var terms = await _terms.GetDocumentDeadLinesAsync("paul@acme.fr");
        // Only Paul's two terms come back, in file order, each with the single notice given to the
        // import.
        Assert.Equal(new[] { "Bail", "Assurance" }, terms.Select(t => t.Name));
        Assert.All(terms, t => Assert.Equal(DeadLineNotifType.AvantQuinzaine, t.DeadLineNotif));
    }

    [Fact]
    public async Task TermWithoutLimitDateIsSentAsNowInUtc()
    {
        await _terms.AddTermAsync("paul@acme.fr", new TermModel { Name = "Bail" });

        DateTime sent = (await _api.GetDocumentDeadLinesAsync("paul@acme.fr")).Single().DeadLine;
        Assert.Equal(DateTimeKind.Utc, sent.Kind);
        // The sent deadline must have been taken within the minute before this check: UtcNow minus
        // it lies between zero and one minute.
        Assert.InRange(DateTime.UtcNow - sent, TimeSpan.Zero, TimeSpan.FromMinutes(1));
    }

    [Fact]
    public void UnknownSpansAndValuesFallBack()
    {
        // A 10-day notice stands for no enum value here and is expected to fall back to
        // AvantSemaine.
        TermModel term = _mapper.Map<TermModel>(new DocumentDeadLinesDto { NoticePerdiod = TimeSpan.FromDays(10) });

        Assert.Equal(DeadLineNotifType.AvantSemaine, term.DeadLineNotif);
        // A number outside the enum's members is expected to give a zero span.
        Assert.Equal(TimeSpan.Zero, ((DeadLineNotifType)42).ToTimeSpan());
    }

    // Contracts

    [Fact]
    public async Task ContractsAreListedAndReminded()
    {
        _api.Contracts.Add(new UserContractDto { Login = "paul@acme.fr", Company = "Acme" });
        _api.Contracts.Add(new UserContractDto { Login = "max@globex.fr", Company = "Globex" });

        Assert.Equal(new[] { ("paul@acme.fr", "Acme"), ("max@globex.fr", "Globex") },
            (await _contracts.GetAllContractsAsync()).Select(c => (c.Login, c.Company)));
        // Each reminder call returns how many logins it reminded: 2 for all contracts, 1 for
        // Globex.
        Assert.Equal(2, await _contracts.SendRemiderAsync());
        Assert.Equal(1, await _contracts.SendRemiderByCompanyAsync("Globex"));
        await _contracts.SendRemiderAsync(new ContractModel { Login = "paul@acme.fr", Company = "Acme" });
        // RemindedLogins keeps reminders in call order: the two from the full run, Max again for
        // Globex, then Paul alone.
        Assert.Equal(new[] { "paul@acme.fr", "max@globex.fr", "max@globex.fr", "paul@acme.fr" }, _api.RemindedLogins);
    }
}
