using System;
using System.Diagnostics;
using System.Threading.Tasks;
using ZendaLio.Portable.Services;

namespace ZendaLio.Forms.Services
{
    /// <summary>
    /// Crash and event reports. No reporting service is joined here: they go to the trace
    /// listeners.
    /// </summary>
    public class InsightsService : IInsightsService
    {
        private string _userId;

        public void SetUserId(string userId)
        {
            _userId = userId;
        }

        public void Track(string trackIdentifier, string key, string value)
        {
            Trace.WriteLine($"{trackIdentifier}: {key} = {value} (user {_userId})", "Insights");
        }

        public Task Report(Exception exception)
        {
            Trace.WriteLine($"{exception} (user {_userId})", "Insights");
            return Task.CompletedTask;
        }
    }
}
