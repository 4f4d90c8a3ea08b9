/*
 * Term operations in model form: adding and listing by a user's login, updating, and deleting by
 * term id. ImportTerms takes raw file bytes and one notice type for every term in the file.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Telnorex.CoffreFort.Portail.Model;
using Telnorex.CoffreFort.Portail.Model.Enum;

namespace Telnorex.CoffreFort.Portail.BLL;

public interface ITermService
{
    Task AddTermAsync(string loginEmail, TermModel newTerm);
    Task<List<TermModel>> GetDocumentDeadLinesAsync(string loginUser);
    Task DeleteDocumentDeadLineAsync(int? documentDeadLineId);
    Task UpdateDocumentDeadLineAsync(TermModel updateDocument);
    Task ImportTerms(byte[] file, DeadLineNotifType deadLineNotif);
}
