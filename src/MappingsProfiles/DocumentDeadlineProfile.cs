/*
 * Defines how deadline terms move between TermModel and DocumentDeadLinesDto. Outgoing dates are
 * converted to UTC, with the current time used when none is set, and the notice enum becomes a
 * TimeSpan. Incoming DTOs get their date converted to local time and their notice period turned
 * back into an enum by its day count.
 */
using System;
using AutoMapper;
using Telnorex.CoffreFort.Dtos.DocumentDeadLines;
using Telnorex.CoffreFort.Portail.BLL.Impl.Extensions;
using Telnorex.CoffreFort.Portail.Model;
using Telnorex.CoffreFort.Portail.Model.Enum;

namespace Telnorex.CoffreFort.Portail.BLL.Impl.MappingsProfiles;
public class DocumentDeadlineProfile : Profile
{
    public DocumentDeadlineProfile()
    {
        CreateMap<TermModel, DocumentDeadLinesDto>()
            .ForMember(dest => dest.Id, otp => otp.MapFrom(src => src.Id))
            .ForMember(dest => dest.Label, otp => otp.MapFrom(src => src.Name))
            .ForMember(dest => dest.DeadLine, otp => otp.MapFrom(src => DateTimeNullConverter(src.LimitDate)))
            .ForMember(dest => dest.NoticePerdiod, otp => otp.MapFrom(src => src.DeadLineNotif.ToTimeSpan()))
            .ReverseMap()
                .ForMember(dest => dest.Name, otp => otp.MapFrom(src => src.Label))
                .ForMember(dest => dest.LimitDate, otp => otp.MapFrom(src => src.DeadLine))
                .ForMember(dest => dest.DeadLineNotif, otp => otp.MapFrom(src => GenerateDeadLineNotifType(src.NoticePerdiod)))
                .ForMember(dest => dest.LimitDate, otp => otp.MapFrom(src => src.DeadLine.ToLocalTime()));
    }


    /// <summary>
    /// Only the TimeSpan's Days component is matched, so 15 days and 6 hours gives AvantQuinzaine,
    /// while any other day count, such as 10, falls through and keeps AvantSemaine.
    /// </summary>
    public DeadLineNotifType GenerateDeadLineNotifType(TimeSpan timeSpan)
    {
        DeadLineNotifType type = DeadLineNotifType.AvantSemaine;

        switch (timeSpan)
        {
            case  { Days: 7 }:
                type = DeadLineNotifType.AvantSemaine;
                break;
            case  { Days: 15 }:
                type=DeadLineNotifType.AvantQuinzaine;
                break;
            case  { Days: 30 }:
                type = DeadLineNotifType.AvantUnMois;
                break;
            case  { Days: 90 }:
                type = DeadLineNotifType.AvantTroisMois;
                break;
            default:
                break;
        }

        return type;
    }

    public DateTime DateTimeNullConverter(DateTime? date)
    {
        // A missing date becomes the current moment, so a term sent without a LimitDate gets a
        // deadline of now in UTC.
        return date.HasValue ? date.GetValueOrDefault().ToUniversalTime() : DateTime.Now.ToUniversalTime();
    }
}
