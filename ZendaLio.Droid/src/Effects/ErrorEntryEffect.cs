/*
 * Copies the Error text of the Forms ErrorEntryEffect on an element onto the native edit text's
 * error indicator. It refreshes on attach and whenever the element's Error or Text property
 * changes, and it clears the indicator on detach.
 */
using System.Linq;
using Xamarin.Forms.Platform.Android;
using ZendaLio.Forms.Effects;
using Android.Widget;
using System.ComponentModel;

[assembly: Xamarin.Forms.ExportEffect(typeof(ZendaLio.Droid.Effects.ErrorEntryEffect), ZendaLio.Droid.Effects.Constants.ErrorEntryEffect)]

namespace ZendaLio.Droid.Effects
{
    internal class ErrorEntryEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            UpdateError();
        }

        void UpdateError()
        {
            if (Control is FormsEditText editText)
            {
                // Reads the first matching effect in the element's effect list. Assigning a null
                // Error hides the native error indicator.
                var error = (Forms.Effects.ErrorEntryEffect)Element.Effects.FirstOrDefault(e => e is Forms.Effects.ErrorEntryEffect);
                editText.Error = error.Error;
            }
        }

        protected override void OnDetached()
        {
            if (Control is FormsEditText editText)
            {
                editText.Error = null;
            }
        }

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);

            if (args.PropertyName == "Error" || args.PropertyName == "Text")
                UpdateError();
        }
    }
}
