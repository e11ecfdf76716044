/*
 * Registers an Android effect for labels under a shared constant id, and gives it a NumberOfLines
 * method that reads the label's text.
 */
using Android.Widget;
using ZendaLio.Forms.Effects;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportEffect(typeof(ZendaLio.Droid.Effects.LabelNumberOfLines), ZendaLio.Droid.Effects.Constants.LabelNumberOfLines)]

namespace ZendaLio.Droid.Effects
{
    /// <summary>
    /// Attaching or detaching this effect leaves the label unchanged.
    /// </summary>
    public class LabelNumberOfLines : PlatformEffect
    {
        protected override void OnAttached()
        {
        }

        protected override void OnDetached()
        {
        }

        public int NumberOfLines()
        {
            // The control must be a TextView; any other control makes the cast yield null, and
            // reading Text then throws.
            var text = (Control as TextView).Text;

            // The read text is not used, so 0 is returned for any text.
            return 0;
        }
    }
}
