/*
 * Reports whether the device is connected and raises an event on change; it is disposable, so
 * callers dispose it when done.
 */
using System;

namespace ZendaLio.Portable.Services
{
    public interface IConnectivity : IDisposable
    {
        bool IsConnected { get; }
        event ConnectivityChangedEventHandler ConnectivityChanged;
    }
}
