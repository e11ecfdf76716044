// Stand-in for the PCLCrypto package (not served here): the symmetric algorithms the app names.
namespace PCLCrypto
{
    /// <summary>
    /// AES in CBC mode with PKCS#7 padding.
    /// </summary>
    public enum SymmetricAlgorithm
    {
        AesCbcPkcs7
    }
}
