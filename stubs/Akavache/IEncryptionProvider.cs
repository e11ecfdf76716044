// Stand-in for the Akavache package (not served here): the encryption hook of the encrypted
// cache.
using System;

namespace Akavache
{
    /// <summary>
    /// Encrypts each value before it is written and decrypts it after it is read.
    /// </summary>
    public interface IEncryptionProvider
    {
        IObservable<byte[]> EncryptBlock(byte[] block);

        IObservable<byte[]> DecryptBlock(byte[] block);
    }
}
