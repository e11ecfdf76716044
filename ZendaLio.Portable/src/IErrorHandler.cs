/*
 * Receives an exception to handle; what handling means is left to implementations.
 */
using System;
namespace ZendaLio.Portable
{
    public interface IErrorHandler
    {
        void HandleError(Exception ex);
    }
}
