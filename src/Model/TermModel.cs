/*
 * A term in model form; the tests expect a missing LimitDate to be sent as the current UTC time.
 */
using System;
using Telnorex.CoffreFort.Portail.Model.Enum;

namespace Telnorex.CoffreFort.Portail.Model;

public class TermModel
{
    public int? Id { get; set; }
    public string Name { get; set; }
    public DateTime? LimitDate { get; set; }
    public DeadLineNotifType DeadLineNotif { get; set; }
}
