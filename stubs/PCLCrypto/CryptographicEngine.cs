// Stand-in for the PCLCrypto package (not served here): encryption and decryption with a
// symmetric key, over System.Security.Cryptography.Aes.
using System;
using System.Security.Cryptography;

namespace PCLCrypto
{
    public interface ICryptographicEngine
    {
        byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv);

        byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv);
    }

    internal sealed class CryptographicEngine : ICryptographicEngine
    {
        public byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv)
        {
            using (var aes = CreateAes(key))
            {
                return aes.EncryptCbc(data, iv, PaddingMode.PKCS7);
            }
        }

        public byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv)
        {
            using (var aes = CreateAes(key))
            {
                return aes.DecryptCbc(data, iv, PaddingMode.PKCS7);
            }
        }

        private static Aes CreateAes(ICryptographicKey key)
        {
            // Only keys from this stub's provider work here; any other key throws
            // NotSupportedException, while the package's engine also takes other algorithms.
            if (!(key is SymmetricCryptographicKey symmetricKey) || symmetricKey.Algorithm != SymmetricAlgorithm.AesCbcPkcs7)
                throw new NotSupportedException("Only AES-CBC-PKCS7 keys made by this provider are supported.");

            var aes = Aes.Create();
            aes.Key = symmetricKey.KeyMaterial;
            return aes;
        }
    }
}
