/*
 * Signature for handlers of connectivity change events.
 */
namespace ZendaLio.Portable.Services
{
    public delegate void ConnectivityChangedEventHandler(object sender, ConnectivityChangedEventArgs e);
}
