using System;
using System.Globalization;

namespace ZendaLio.Portable.Extensions
{
    public static class DateTimeOffsetExtensions
    {
        /// <summary>
        /// Seconds since 1970-01-01T00:00:00Z.
        /// </summary>
        public static long ToUnixSeconds(this DateTimeOffset value)
        {
            return value.ToUnixTimeSeconds();
        }

        /// <summary>
        /// ISO 8601 round-trip text, for example 2024-05-01T09:30:00.0000000+01:00.
        /// </summary>
        public static string ToIso8601(this DateTimeOffset value)
        {
            return value.ToString("o", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The same day and offset at the given time of day.
        /// </summary>
        public static DateTimeOffset SetTime(this DateTimeOffset value, TimeSpan timeOfDay)
        {
            return new DateTimeOffset(value.Date + timeOfDay, value.Offset);
        }

        /// <summary>
        /// The time of day on the device's clock, in the current culture's short form.
        /// </summary>
        public static string ToShortTimeString(this DateTimeOffset value)
        {
            return value.LocalDateTime.ToShortTimeString();
        }

        /// <summary>
        /// What is left until the value, as minutes and seconds (m:ss), with hours in front
        /// (h:mm:ss) when an hour or more is left; 0:00 once it has passed.
        /// </summary>
        public static string ToRemainingTimeFromNow(this DateTimeOffset value, DateTimeOffset now)
        {
            var remaining = value - now;
            if (remaining < TimeSpan.Zero)
            {
                remaining = TimeSpan.Zero;
            }

            return remaining.TotalHours >= 1
                ? $"{(int)remaining.TotalHours}:{remaining.Minutes:00}:{remaining.Seconds:00}"
                : $"{remaining.Minutes}:{remaining.Seconds:00}";
        }

        /// <summary>
        /// The month's abbreviated name in the current culture, for example "May".
        /// </summary>
        public static string ToMonthShortNameString(this DateTimeOffset value)
        {
            return value.LocalDateTime.ToString("MMM", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The day of the month, for example "5".
        /// </summary>
        public static string ToMonthDayString(this DateTimeOffset value)
        {
            return value.LocalDateTime.Day.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The date in the current culture's long form, with the day of the week.
        /// </summary>
        public static string ToFriendlyDateString(this DateTimeOffset value)
        {
            return value.LocalDateTime.ToString("D", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Day, month name and year, for example "5 May 2024".
        /// </summary>
        public static string ToLongDateWithoutDay(this DateTimeOffset value)
        {
            return value.LocalDateTime.ToString("d MMMM yyyy", CultureInfo.CurrentCulture);
        }
    }
}
