/*
 * OS and app version strings, which default to all-zero version strings until they are set.
 */
namespace ZendaLio.Portable.Models.Analytics
{
    public class AnalyticsGlobalData
    {
        public string OSVersion { get; set; } = "0.0";
        public string AppVersion { get; set; } = "00.00.00.0000";
    }
}
