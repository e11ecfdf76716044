/*
 * Compares times of day and subtracts minutes from a time, wrapping below midnight back into the
 * previous 24 hours.
 */
using System;

namespace ZendaLio.Portable.Extensions
{
    public static class TimeSpanExtensions
    {
        public static bool IsBefore(this TimeSpan before, TimeSpan after)
        {
            return before < after;
        }

        /// <summary>
        /// For example 00:10 minus 30 minutes leaves a 20-minute shortfall, giving 24:00 − 20 min =
        /// 23:40; equal values give zero.
        /// </summary>
        public static TimeSpan SubtractFrom24Hour(this TimeSpan current, int timeToSubtractInMinutes)
        {
            if (current.TotalMinutes >= timeToSubtractInMinutes)
            {
                return current.Subtract(TimeSpan.FromMinutes(timeToSubtractInMinutes));
            }
            else
            {
                var difference = timeToSubtractInMinutes - current.TotalMinutes;
                return new TimeSpan(24, 0, 0).Subtract(TimeSpan.FromMinutes(difference));
            }
        }
    }
}
