/*
 * Encrypts and decrypts byte blocks, each result delivered as an observable.
 */
using System;

namespace ZendaLio.Portable.Services
{
    public interface IEncryptionService
    {
        IObservable<byte[]> EncryptBlock(byte[] block);
        IObservable<byte[]> DecryptBlock(byte[] block);
    }
}
