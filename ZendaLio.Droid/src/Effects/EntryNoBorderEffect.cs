/*
 * Strips the background drawable and padding from the native EditText behind an entry, which
 * removes its underline border. The effect is registered under the "ZendaLio" resolution group
 * with its own literal name. Detaching restores nothing.
 */
using Android.Content;
using Android.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ARelativeLayout = Android.Widget.RelativeLayout;

[assembly: ResolutionGroupName("ZendaLio")]
[assembly: ExportEffect(typeof(ZendaLio.Droid.Effects.EntryNoBorderEffect), "RemoveBorderEntryEffect")]

namespace ZendaLio.Droid.Effects
{
    public sealed class EntryNoBorderEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            var textfield = Control as EditText;

            if (textfield is null)
                return;

            textfield.Background = null;
            // Padding is zeroed as well, so the text sits flush with the control's edges.
            textfield.SetPadding(0, 0, 0, 0);
        }

        protected override void OnDetached()
        {
        }
    }
}
