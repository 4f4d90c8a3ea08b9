namespace Telnorex.CoffreFort.Portail.Model.Enum;

/// <summary>
/// Notice given before a term's limit date.
/// </summary>
public enum DeadLineNotifType
{
    AvantSemaine,
    AvantQuinzaine,
    AvantUnMois,
    AvantTroisMois
}
