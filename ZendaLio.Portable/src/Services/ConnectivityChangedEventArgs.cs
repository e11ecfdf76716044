/*
 * Event data holding one flag that tells whether a connection is present.
 */
using System;

namespace ZendaLio.Portable.Services
{
    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }
}
