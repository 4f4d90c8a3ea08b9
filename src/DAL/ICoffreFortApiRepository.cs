/*
 * Data access in DTO form, in three groups: contracts and reminders, terms, and user accounts. A
 * term's notice is a TimeSpan here, where the model uses an enum. UpdateUserAsync names the
 * account to change with a login argument kept apart from the UserDto. The mass import takes raw
 * file bytes and one notice period for all the terms in the file.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Telnorex.CoffreFort.Dtos.Authentication;
using Telnorex.CoffreFort.Dtos.DocumentDeadLines;
using Telnorex.CoffreFort.Dtos.User;
using Telnorex.CoffreFort.Dtos.UserDocument;

namespace Telnorex.CoffreFort.Portail.DAL;

public interface ICoffreFortApiRepository
{
    Task<List<UserContractDto>> GetAllContractsAsync();
    Task<int> SendRemiderAsync();
    Task<int> SendRemiderByCompanyAsync(string company);
    Task SendRemiderAsync(UserContractDto contract);

    Task CreateTermAsync(string login, DocumentDeadLinesDto term);
    Task<List<DocumentDeadLinesDto>> GetDocumentDeadLinesAsync(string login);
    Task DeleteDocumentDeadLineAsync(int? documentDeadLineId);
    Task UpdateDocumentDeadLineAsync(DocumentDeadLinesDto term);
    Task ImportMassDocumentDeadLineAsync(byte[] file, TimeSpan noticePeriod);

    Task CreateUserAsync(CreateUserRequestDto request);
    Task<List<UserDto>> GetListUsersAsync();
    Task<List<string>> GetRolesAsync();
    Task<List<string>> GetCompaniesAsync();
    Task UpdateUserAsync(UserDto user, string login);
    Task<UserDto> GetUserByLoginAsync(string login);
    Task DeleteUserAsync(string login);
    Task UpdateUserPasswordAsync(string login, UpdateUserPasswordRequestDto request);
}
