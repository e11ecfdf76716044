// Stand-in for Xamarin.Essentials (not the real package). This machine has no apps to open a
// link, share, sign in or pick a file with: each such request is reported here instead, for
// the host program to print.
using System;

namespace Xamarin.Essentials
{
    public static class DeviceRequests
    {
        /// <summary>
        /// Raised with a line that tells the request, such as "open https://example.org/".
        /// </summary>
        public static event EventHandler<string> Made;

        internal static void Report(string request) => Made?.Invoke(null, request);
    }
}
