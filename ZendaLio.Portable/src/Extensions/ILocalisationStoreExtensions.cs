/*
 * Turns a timestamp into short relative text such as now, minutes or days ago, measured against a
 * reference time that defaults to UTC now. Non-English cultures get a plain short date instead.
 * Any exception gives null.
 */
using System;
using System.Globalization;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Extensions
{
    public static class ILocalisationStoreExtensions
    {
        public static string GetFriendlyDate(this ILocalisationStore localisationStore, DateTimeOffset? dateTimeOffset, DateTimeOffset? compareTo = null, CultureInfo cultureInfo = null)
        {

            try
            {
                if (!dateTimeOffset.HasValue)
                {
                    return null;
                }

                compareTo = compareTo ?? DateTimeOffset.UtcNow;

                cultureInfo = cultureInfo ?? CultureInfo.CurrentCulture;

                var tspan = compareTo.Value - dateTimeOffset.Value;
                // Ticks of zero or more mean the date is not after compareTo; the absolute span is
                // used for all bucket checks below.
                bool AIsBeforeB = tspan.Ticks >= 0;
                var operand = TimeSpan.FromTicks(Math.Abs(tspan.Ticks));

                // Any culture whose two-letter language is not English skips the relative wording
                // and gets the culture's short date in local time.
                if (!string.Equals(cultureInfo.TwoLetterISOLanguageName, "en",
                    StringComparison.CurrentCultureIgnoreCase))
                {
                    return dateTimeOffset.Value.LocalDateTime.ToString(cultureInfo.DateTimeFormat.ShortDatePattern);
                }

                // Whole seconds, truncated toward zero.
                var secondDiff = operand.Ticks / TimeSpan.TicksPerSecond;

                // Future dates and anything under 30 seconds old read as now.
                if ((AIsBeforeB && secondDiff < 30) || !AIsBeforeB)
                {
                    return localisationStore.Get(Date.Now);
                }
                else
                {
                    // Buckets: 30–59 s, 60–119 s, 2–59 min, 1–2 h, 2–23 h, 1–2 days, 2–5 days,
                    // then a date; for example 300 s gives "5" followed by the Mins text.
                    if (secondDiff < 2 * 3600)
                    {
                        if (secondDiff < 2 * 60)
                        {
                            if (secondDiff < 60)
                            {
                                return localisationStore.Get(Date.ThirtySec);
                            }
                            else
                            {
                                return localisationStore.Get(Date.OneMin);
                            }
                        }
                        else if (secondDiff < 1 * 3600)
                        {
                            return operand.Minutes + localisationStore.Get(Date.Mins);
                        }
                        else
                        {
                            return localisationStore.Get(Date.OneHour);
                        }
                    }
                    else if (secondDiff < 2 * 86400)
                    {
                        if (secondDiff < 1 * 86400)
                        {
                            return operand.Hours + localisationStore.Get(Date.Hours);
                        }
                        else
                        {
                            return localisationStore.Get(Date.OneDay);
                        }
                    }
                    else if (secondDiff < 6 * 86400)
                    {
                        return operand.Days + localisationStore.Get(Date.Days);
                    }
                    else
                    {
                        // Six days or older shows day and month, adding a two-digit year when the
                        // date's UTC year differs from compareTo's year.
                        return dateTimeOffset.Value.LocalDateTime.ToString(dateTimeOffset.Value.UtcDateTime.Year == compareTo.Value.Year ? $"d MMM" : $"d MMM yy");
                    }
                }
            }
            catch
            {
                // Any failure during formatting or lookup yields null rather than an exception.
                return null;
            }
        }
    }
}
