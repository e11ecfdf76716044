using System.Threading.Tasks;
using ZendaLio.Portable.Models.Analytics;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// Records what the user does with content.
    /// </summary>
    public interface IAnalyticsService
    {
        Task TrackContentEvent(AnalyticsContentData data);
    }
}
