/*
 * How an occurrence's time is given; StartEnd is the zero default.
 */
namespace ZendaLio.Portable.Models.Planner
{
    public enum OccurrenceType
    {
        StartEnd,
        AllDay,
        StartEndConfigurable,
        AllDayConfigurable,
    }
}
