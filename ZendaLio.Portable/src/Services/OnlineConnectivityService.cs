/*
 * Reports connectivity as always available; ConnectivityChanged is declared but never raised here,
 * and Dispose has nothing to release.
 */
namespace ZendaLio.Portable.Services
{
    public class OnlineConnectivityService : IWeakConnectivity
    {
        public bool IsConnected => true;
        
        #pragma warning disable CS0067
        public event ConnectivityChangedEventHandler ConnectivityChanged;
        #pragma warning restore CS0067

        public void Dispose()
        {
        }
    }
}
