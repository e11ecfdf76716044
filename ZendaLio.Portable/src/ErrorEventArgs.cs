/*
 * Event data that carries an exception; it is set once at construction and is read-only
 * afterwards.
 */
using System;

namespace ZendaLio.Portable
{
    public class ErrorEventArgs : EventArgs
    {
        private Exception _exception;

        public ErrorEventArgs(Exception exception)
        {
            _exception = exception;
        }

        public Exception Exception => _exception;
    }
}
