/*
 * Contract for a cache whose size can be read and whose contents can be cleared asynchronously.
 */
#region Using Directives

using System.Threading.Tasks;

#endregion

namespace ZendaLio.Portable
{
    public interface IManagedCache
    {
        long GetSize();

        Task Clear();
    }
}
