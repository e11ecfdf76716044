/*
 * Supplies a 32-byte encryption key kept base64-encoded in the account store, and creates and
 * saves a random key on first use. InvalidateKey sets the stored value to null, so the next
 * GetOrGenerateKey generates a new key.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Authentication;

namespace ZendaLio.Portable.Services
{
    public class SecureStorageKeyGenerator : IKeyMaterialGenerator
    {
        private readonly IAccountStore _accountStore;

        public SecureStorageKeyGenerator(IAccountStore accountStore)
        {
            _accountStore = accountStore;
        }

        public byte[] GetOrGenerateKey()
        {
            // Blocks on the async store through .Result here and .Wait() below, so the caller
            // waits synchronously.
            var keyMaterial = _accountStore.GetEncryptionKey().Result;
            byte[] key;
            
            if (keyMaterial == null)
            {
                key = PCLCrypto.WinRTCrypto.CryptographicBuffer.GenerateRandom(32);
                keyMaterial = Convert.ToBase64String(key);
                _accountStore.SetEncryptionKey(keyMaterial).Wait();
            }
            else
            {
                key = Convert.FromBase64String(keyMaterial);
            }

            return key;
        }

        public async Task InvalidateKey()
        {
            await _accountStore.SetEncryptionKey(null);
        }
    }
}
