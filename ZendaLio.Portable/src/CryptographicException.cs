/*
 * An exception type in this namespace that carries a message and the exception that caused it.
 */
namespace ZendaLio.Portable
{
    using System;

    public class CryptographicException : Exception
    {
        public CryptographicException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
