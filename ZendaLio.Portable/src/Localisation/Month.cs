/*
 * Numbers months after Unset, which is 0 and the default, so January is 1 and December 12.
 */
namespace ZendaLio.Portable.Localisation
{
    public enum Month
    {
        Unset,
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }
}
