using System.Threading.Tasks;
using PCLCrypto;

namespace ZendaLio.Portable.Services
{
    public class InMemoryKeyGenerator : IKeyMaterialGenerator
    {
        public virtual byte[] GetOrGenerateKey()
        {
            // A new random 32-byte key on every call, held only in memory, so cached data
            // encrypted earlier cannot be decrypted after the key is invalidated.
            return WinRTCrypto.CryptographicBuffer.GenerateRandom(32);
        }

        public Task InvalidateKey()
        {
            // Nothing is persisted, so invalidation has nothing to clear.
            return Task.Delay(0);
        }
    }
}
