/*
 * Converts a deadline notification type into how far ahead of the deadline a notice is due, as a
 * whole number of days held in a TimeSpan.
 */
using System;
using Telnorex.CoffreFort.Portail.Model.Enum;

namespace Telnorex.CoffreFort.Portail.BLL.Impl.Extensions
{
    public static class DeadLineNotifTypeExtensions
    {
        public static TimeSpan ToTimeSpan(this DeadLineNotifType deadLineNotifType)
        {
            // Starts at zero, so any value that matches no case (the default branch) comes back as
            // TimeSpan.Zero rather than throwing.
            TimeSpan TimeSpanToReturn = new TimeSpan();

            switch (deadLineNotifType)
            {
                case DeadLineNotifType.AvantSemaine:
                    TimeSpanToReturn = new TimeSpan(7, 00, 00, 00);
                    break;
                case DeadLineNotifType.AvantQuinzaine:
                    TimeSpanToReturn = new TimeSpan(15, 00, 00, 00);
                    break;
                case DeadLineNotifType.AvantUnMois:
                    // This is a fixed 30 days, not a calendar month: it stays 30 whatever the
                    // month's real length.
                    TimeSpanToReturn = new TimeSpan(30, 00, 00, 00);
                    break;
                case DeadLineNotifType.AvantTroisMois:
                    TimeSpanToReturn = new TimeSpan(90, 00, 00, 00);
                    break;
                default:
                    break;
            }
            return TimeSpanToReturn;
        }
    }
}
