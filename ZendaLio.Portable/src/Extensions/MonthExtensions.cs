using ZendaLio.Portable.Localisation;

namespace ZendaLio.Portable.Extensions
{
    public static class MonthExtensions
    {
        /// <summary>
        /// The localisation key of a month number, 1 for January to 12 for December; any other
        /// number gives Unset.
        /// </summary>
        public static Month ToLocalisedMonthEnum(this int month)
        {
            return month >= 1 && month <= 12 ? (Month)month : Month.Unset;
        }
    }
}
