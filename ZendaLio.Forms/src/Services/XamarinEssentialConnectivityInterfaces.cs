/*
 * Internal contract exposing one event raised with connectivity change details.
 */
using System;
using ZendaLio.Portable.Services;

namespace ZendaLio.Forms.Services
{
    interface XamarinEssentialConnectivityInterfaces
    {
        event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }
}
