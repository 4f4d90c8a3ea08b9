/*
 * Wires the four business services as the portal does, over one in-memory API store and an
 * in-memory token holder, then runs a short session. It creates two accounts, gives Alice a
 * password she must change, signs her in and changes it, lists the users, adds and reads back a
 * term for Paul, and sends contract reminders to one company.
 */
using System;
using AutoMapper;
using Telnorex.CoffreFort.Dtos.UserDocument;
using Telnorex.CoffreFort.Portail.BLL.Impl;
using Telnorex.CoffreFort.Portail.BLL.Impl.MappingsProfiles;
using Telnorex.CoffreFort.Portail.DAL;
using Telnorex.CoffreFort.Portail.Model;
using Telnorex.CoffreFort.Portail.Model.Enum;

IMapper mapper = new MapperConfiguration(cfg => cfg.AddMaps(typeof(UserProfile).Assembly)).CreateMapper();
// The same object is passed to every service, so the accounts UserService creates are the ones
// LoginService checks at sign-in.
var api = new InMemoryCoffreFortApi();
var tokens = new InMemoryTokenProvider();
var users = new UserService(api, mapper);
var login = new LoginService(tokens, api, mapper);
var terms = new TermService(api, mapper);
var contracts = new ContractService(api, mapper);

await users.CreateUserAsync(new CreateUserModel { Email = "alice@acme.fr", FirstName = "Alice", LastName = "Martin", Company = "Acme", Role = "Admin", Active = true });
await users.CreateUserAsync(new CreateUserModel { Email = "paul@acme.fr", FirstName = "Paul", LastName = "Durand", Company = "Acme", Role = "User", Active = true });
await users.UpdateUserPasswordAsync("alice@acme.fr", "Temp-1");

UserLoginResponseModel session = await login.LoginUserAsync("alice@acme.fr", "Temp-1", true);
Console.WriteLine($"Signed in, password change required: {session.IsChangePasswordRequired}");
await login.ChangePasswordUserAsync(session, "Secret-1", true);
Console.WriteLine($"Password changed, token stored: {tokens.AccessToken != null}");

foreach (UserModel user in await users.GetListUsersAsync())
    Console.WriteLine($"User {user.LastName} {user.FirstName} <{user.Email}> {user.Role}");

await terms.AddTermAsync("paul@acme.fr", new TermModel { Name = "Bail", LimitDate = new DateTime(2027, 3, 31), DeadLineNotif = DeadLineNotifType.AvantUnMois });
foreach (TermModel term in await terms.GetDocumentDeadLinesAsync("paul@acme.fr"))
    Console.WriteLine($"Term {term.Id} {term.Name} {term.LimitDate:yyyy-MM-dd} {term.DeadLineNotif}");

// Contracts go straight into the store's list, since the repository has no call that creates one.
api.Contracts.Add(new UserContractDto { Login = "paul@acme.fr", Company = "Acme" });
api.Contracts.Add(new UserContractDto { Login = "lea@globex.fr", Company = "Globex" });
Console.WriteLine($"Reminders sent to Acme: {await contracts.SendRemiderByCompanyAsync("Acme")} ({string.Join(", ", api.RemindedLogins)})");
