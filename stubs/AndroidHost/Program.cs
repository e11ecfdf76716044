// Stands in for Android starting the app: it creates the application and the main activity, and
// Screen runs them on the main thread and stands in for the screen and the touch.
using System;
using Android.App;
using Android.OS;

namespace AndroidHost
{
    static class Program
    {
        static void Main()
        {
            Looper.PrepareMainLooper();
            new Screen(Console.In, Console.Out).Run(Start);
        }

        /// <summary>
        /// What Android does before the main activity's OnCreate: it creates the application and
        /// calls its OnCreate, then creates the activity. The app's own classes go here.
        /// </summary>
        static Activity Start()
        {
            throw new NotImplementedException("the app is not plugged in yet: ZendaLio.Droid.MainApplication and MainActivity go here");
        }
    }
}
