/*
 * Writes text to the Android log at Info priority without a tag.
 */
using ZendaLio.Portable.Services;

namespace Platform.Library.Droid.Services
{
    public class Logger : ILogger
    {
        public void LocalLog(string text)
        {
            Android.Util.Log.WriteLine(Android.Util.LogPriority.Info, null, text);
        }
    }
}
