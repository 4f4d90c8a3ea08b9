/*
 * Forwards deadline term operations to the API repository and converts between TermModel and
 * DocumentDeadLinesDto through DocumentDeadlineProfile, so dates travel as UTC and notice periods
 * as TimeSpans.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using Telnorex.CoffreFort.Dtos.DocumentDeadLines;
using Telnorex.CoffreFort.Portail.BLL.Impl.Extensions;
using Telnorex.CoffreFort.Portail.DAL;
using Telnorex.CoffreFort.Portail.Model;
using Telnorex.CoffreFort.Portail.Model.Enum;

namespace Telnorex.CoffreFort.Portail.BLL.Impl;
public class TermService : ITermService
{
    private ICoffreFortApiRepository _apiRepository;
    private IMapper _mapper;

    public TermService(ICoffreFortApiRepository apiRepository, IMapper mapper)
    {
        _apiRepository = apiRepository;
        _mapper = mapper;
    }

    public Task AddTermAsync(string loginEmail, TermModel newTerm)
    {
        // Because of the profile's date fallback, a term with no LimitDate is created with the
        // current time as its deadline.
        return _apiRepository.CreateTermAsync(loginEmail, _mapper.Map<DocumentDeadLinesDto>(newTerm));
    }

    public async Task<List<TermModel>> GetDocumentDeadLinesAsync(string loginUser)
    {
        return _mapper.Map<List<TermModel>>(await _apiRepository.GetDocumentDeadLinesAsync(loginUser));
    }

    public Task DeleteDocumentDeadLineAsync(int? documentDeadLineId)
    {
        return _apiRepository.DeleteDocumentDeadLineAsync(documentDeadLineId);
    }

    public Task UpdateDocumentDeadLineAsync(TermModel updateDocument)
    {
        return _apiRepository.UpdateDocumentDeadLineAsync(_mapper.Map<DocumentDeadLinesDto>(updateDocument));
    }

    public Task ImportTerms(byte[] file, DeadLineNotifType deadLineNotif)
    {
        // The file bytes are passed through unread, and the chosen notice type is sent once, as a
        // TimeSpan produced by the ToTimeSpan extension.
        return _apiRepository.ImportMassDocumentDeadLineAsync(file, deadLineNotif.ToTimeSpan());
    }
}
