/*
 * Gets the key bytes, creating them if absent, and invalidates them asynchronously.
 */
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public interface IKeyMaterialGenerator
    {
        byte[] GetOrGenerateKey();

        Task InvalidateKey();
    }
}
