/*
 * Turns off automatic upper-casing of a native Android button's text when the effect attaches.
 */
using Android.Widget;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportEffect(typeof(ZendaLio.Droid.Effects.NoCapsButtonEffect), ZendaLio.Droid.Effects.Constants.NoCapsButtonEffect)]

namespace ZendaLio.Droid.Effects
{
    public class NoCapsButtonEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            try
            {
                var control = Control as Button;
                // If Control is not an Android Button, the cast yields null, this call throws, and
                // the catch only logs the message.
                control.SetAllCaps(false);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Cannot set property on attached control. Error: {0}", ex.Message);
            }
        }

        protected override void OnDetached()
        {
        }
    }
}
