/*
 * Encrypts and decrypts byte blocks with AES-CBC and PKCS7 padding, using key material that is
 * fetched once from the injected generator and then cached. Each encrypted block carries its own
 * random 16-byte IV in front of the ciphertext, and DecryptBlock splits that IV off again. Any
 * crypto failure drops the cached key through the generator and is rethrown as a
 * CryptographicException, so the next call fetches key material again.
 */
using System;
using Akavache;
using PCLCrypto;
using System.Linq;
using System.Reactive.Linq;

namespace ZendaLio.Portable.Services
{
    public class EncryptionService : IEncryptionService, IEncryptionProvider
    {
        private const int IvSizeInBytes = 16;
        private readonly IKeyMaterialGenerator _keyGenerator;
        private static readonly ISymmetricKeyAlgorithmProvider Provider = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);
        private static readonly object KeyLock = new object();

        /// <summary>
        /// Volatile so that the unlocked first null check in KeyMaterial sees a value published by
        /// another thread inside the lock.
        /// </summary>
        private volatile byte[] _keyMaterial;

        private byte[] KeyMaterial
        {
            get
            {
                if (_keyMaterial == null)
                {
                    lock (KeyLock)
                    {
                        if (_keyMaterial == null)
                        {
                            _keyMaterial = _keyGenerator.GetOrGenerateKey();
                        }
                    }
                }
                return _keyMaterial;
            }
        }

        private ICryptographicKey Key => Provider.CreateSymmetricKey(KeyMaterial);

        public EncryptionService(IKeyMaterialGenerator keyGenerator)
        {
            _keyGenerator = keyGenerator;
        }

        private void InvalidateKey()
        {
            lock (KeyLock)
            {
                if (_keyMaterial == null) return;
                _keyMaterial = null;
                // Blocks until the generator finishes invalidating; because this runs inside the
                // lock, no thread can fetch new key material in the meantime.
                _keyGenerator.InvalidateKey().Wait();
            }
        }

        public IObservable<byte[]> EncryptBlock(byte[] block)
        {
            try
            {
				byte[] iv = WinRTCrypto.CryptographicBuffer.GenerateRandom(IvSizeInBytes);
				byte[] encrypted = WinRTCrypto.CryptographicEngine.Encrypt(Key, block, iv);

				// The output is the IV followed by the ciphertext; for example, a 20-byte block
				// pads to 32 bytes, so 48 bytes are returned.
				return Observable.Return(iv.Concat(encrypted).ToArray());
			}
			catch (Exception ex)
			{
				InvalidateKey();
				throw new CryptographicException(ex.Message, ex);
			}
		}

		public IObservable<byte[]> DecryptBlock(byte[] block)
		{
			try
			{
				byte[] encrypted = block;
				int length = encrypted.Length;

				byte[] iv = encrypted.Take(IvSizeInBytes).ToArray();
				byte[] data = encrypted.Skip(IvSizeInBytes).Take(length - IvSizeInBytes).ToArray();

				byte[] decrypted = WinRTCrypto.CryptographicEngine.Decrypt(Key, data, iv);
				return Observable.Return(decrypted);
			}
			catch (Exception ex)
			{
				InvalidateKey();
				throw new CryptographicException(ex.Message, ex);
			}
		}
    }
}
