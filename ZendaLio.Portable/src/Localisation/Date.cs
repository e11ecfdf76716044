/*
 * Enumerates eight members, ThirtySec 0 (the default) through Days 7.
 */
using System.Runtime.CompilerServices;

namespace ZendaLio.Portable.Localisation
{
    public enum Date
    {
        ThirtySec,
        Now,
        OneMin,
        OneHour,
        Mins,
        Hours,
        OneDay,
        Days
    }
}
