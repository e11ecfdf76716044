namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// Connectivity as the app's services see it.
    /// </summary>
    public interface IWeakConnectivity : IConnectivity
    {
    }
}
