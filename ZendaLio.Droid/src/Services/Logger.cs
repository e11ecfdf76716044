/*
 * Writes a message to the Android log at Info priority with no tag.
 */
using ZendaLio.Portable.Services;
using Android.Util;

namespace ZendaLio.Droid.Services
{
    public class Logger : ILogger
    {
        public void LocalLog(string text)
        {
            Log.WriteLine(LogPriority.Info, null, text);
        }
    }
}
