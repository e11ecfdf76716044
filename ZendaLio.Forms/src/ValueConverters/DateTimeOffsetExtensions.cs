using System;
using ZendaLio.Portable;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Services;

namespace ZendaLio.Forms.ValueConverters
{
    public static class DateTimeOffsetExtensions
    {
        /// <summary>
        /// A short relative date in the app's strings, such as "5 mins"; null when no strings are
        /// loaded.
        /// </summary>
        public static string ToFriendlyDate(this DateTimeOffset date)
        {
            return Container.Instance?.Retrieve<ILocalisationStore>().GetFriendlyDate(date);
        }
    }
}
