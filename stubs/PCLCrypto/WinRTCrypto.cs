// Stand-in for the PCLCrypto package (not served here): the WinRT-style entry points that the app
// calls, over System.Security.Cryptography.
namespace PCLCrypto
{
    /// <summary>
    /// Entry point to the crypto services.
    /// </summary>
    public static class WinRTCrypto
    {
        public static ISymmetricKeyAlgorithmProviderFactory SymmetricKeyAlgorithmProvider { get; } = new SymmetricKeyAlgorithmProviderFactory();

        public static ICryptographicBuffer CryptographicBuffer { get; } = new CryptographicBuffer();

        public static ICryptographicEngine CryptographicEngine { get; } = new CryptographicEngine();
    }
}
