using System.Threading.Tasks;
using PCLCrypto;

namespace ZendaLio.Portable.Services
{
    public class InMemoryKeyGenerator : IKeyMaterialGenerator
    {
        private byte[] key;

        public virtual byte[] GetOrGenerateKey()
        {
            // A random 32-byte key generated on first use, held only in memory, so cached data
            // encrypted earlier cannot be decrypted after the key is invalidated.
            if (key == null)
            {
                key = WinRTCrypto.CryptographicBuffer.GenerateRandom(32);
            }
            return key;
        }

        public Task InvalidateKey()
        {
            // Nothing is persisted, so invalidation only drops the in-memory key.
            key = null;
            return Task.Delay(0);
        }
    }
}
