// Stands in for Android starting the app: it creates the application and the main activity, and
// Screen runs them on the main thread and stands in for the screen and the touch.
using System;
using Android.App;
using Android.OS;
using Android.Runtime;

namespace AndroidHost
{
    public static class Program
    {
        /// <summary>
        /// With the arguments "push URL", the app starts from a tapped notification with that link.
        /// </summary>
        static void Main(string[] args)
        {
            Looper.PrepareMainLooper();
            new Screen(Console.In, Console.Out).Run(Start, args.Length == 2 && args[0] == "push" ? args[1] : null);
        }

        /// <summary>
        /// What Android does before the main activity's OnCreate: it creates the application and
        /// calls its OnCreate, then creates the activity.
        /// </summary>
        public static Activity Start()
        {
            var app = new ZendaLio.Droid.MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            app.OnCreate();
            return new ZendaLio.Droid.MainActivity();
        }
    }
}
