// Stand-in for the PCLCrypto package (not served here): random bytes from the system's
// cryptographic generator.
using System.Security.Cryptography;

namespace PCLCrypto
{
    public interface ICryptographicBuffer
    {
        byte[] GenerateRandom(int length);
    }

    internal sealed class CryptographicBuffer : ICryptographicBuffer
    {
        public byte[] GenerateRandom(int length)
        {
            return RandomNumberGenerator.GetBytes(length);
        }
    }
}
