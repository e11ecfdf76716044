// Stand-in for the PCLCrypto package (not served here): opening an algorithm and making keys
// for it.
using System;

namespace PCLCrypto
{
    public interface ISymmetricKeyAlgorithmProviderFactory
    {
        ISymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm);
    }

    public interface ISymmetricKeyAlgorithmProvider
    {
        ICryptographicKey CreateSymmetricKey(byte[] keyMaterial);
    }

    /// <summary>
    /// A key together with the algorithm it is for.
    /// </summary>
    public interface ICryptographicKey
    {
    }

    internal sealed class SymmetricKeyAlgorithmProviderFactory : ISymmetricKeyAlgorithmProviderFactory
    {
        public ISymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm)
        {
            return new SymmetricKeyAlgorithmProvider(algorithm);
        }
    }

    internal sealed class SymmetricKeyAlgorithmProvider : ISymmetricKeyAlgorithmProvider
    {
        private readonly SymmetricAlgorithm _algorithm;

        public SymmetricKeyAlgorithmProvider(SymmetricAlgorithm algorithm)
        {
            _algorithm = algorithm;
        }

        public ICryptographicKey CreateSymmetricKey(byte[] keyMaterial)
        {
            if (keyMaterial == null)
                throw new ArgumentNullException(nameof(keyMaterial));

            return new SymmetricCryptographicKey(_algorithm, (byte[])keyMaterial.Clone());
        }
    }

    internal sealed class SymmetricCryptographicKey : ICryptographicKey
    {
        public SymmetricCryptographicKey(SymmetricAlgorithm algorithm, byte[] keyMaterial)
        {
            Algorithm = algorithm;
            KeyMaterial = keyMaterial;
        }

        public SymmetricAlgorithm Algorithm { get; }

        public byte[] KeyMaterial { get; }
    }
}
