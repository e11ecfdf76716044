/*
 * Client platforms an analytics record can name; Ios is zero, the default.
 */
namespace ZendaLio.Portable.Models.Analytics
{
    public enum AnalyticsClient
    {
        Ios,
        Android,
        Web,
        ADOBE
    }
}
