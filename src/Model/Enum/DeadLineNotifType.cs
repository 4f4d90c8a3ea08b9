namespace Telnorex.CoffreFort.Portail.Model.Enum;

/// <summary>
/// Notice given before a term's limit date. The English names are aliases of the French ones.
/// </summary>
public enum DeadLineNotifType
{
    AvantSemaine,
    AvantQuinzaine,
    AvantUnMois,
    AvantTroisMois,
    OneWeek = AvantSemaine,
    FifteenDays = AvantQuinzaine,
    OneMonth = AvantUnMois,
    ThreeMonths = AvantTroisMois
}
