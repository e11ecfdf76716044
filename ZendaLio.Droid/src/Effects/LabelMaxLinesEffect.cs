/*
 * Limits a native TextView to the line count carried by the Forms max-lines effect. When the
 * element is an Entry, it also keeps the password masking in step with IsPassword. OnAttached
 * applies the line settings, then reapplies the password transformation and subscribes to the
 * Entry's property changes; OnDetached removes that subscription.
 */
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text.Method;
using Android.Widget;
using ZendaLio.Forms.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportEffect(typeof(ZendaLio.Droid.Effects.LabelMaxLinesEffect), ZendaLio.Droid.Effects.Constants.LabelMaxLinesEffect)]

namespace ZendaLio.Droid.Effects
{
    public class LabelMaxLinesEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            if (Control is TextView textview)
            {
                var maxLinesEffect = (MaxLinesEffect)Element.Effects.FirstOrDefault(e => e is MaxLinesEffect);
                if (maxLinesEffect != null)
                {
                    var value = maxLinesEffect.MaxLines;
                    // A zero or negative value leaves the TextView's line settings untouched.
                    if (value > 0)
                    {
                        if (value == 1)
                        {
                            textview.SetSingleLine(true);
                            textview.SetLines(1);
                        }
                        else
                        {
                            textview.SetSingleLine(false);
                            textview.SetLines(value);
                        }
                    }
                    
                    // hide entry password characters
                    if (Element is Entry entryField)
                    {
                        // SetSingleLine replaces the TextView's transformation method, so masking
                        // has to be reapplied after the line settings are made.
                        SetTransformationMethod();
                        entryField.PropertyChanged += Entry_PropertyChanged;
                    }
                }
            }
        }

        private void Entry_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsPassword changes matter; every other property change is ignored.
            if (e.PropertyName == "IsPassword")
            {
                SetTransformationMethod();
            }
        }

        private void SetTransformationMethod()
        {
            var element = Element as Entry;
            var textview = Control as TextView;
            if (element != null && textview != null)
            {
                // Null removes any transformation, so the text is shown as typed.
                textview.TransformationMethod = element.IsPassword 
                    ? PasswordTransformationMethod.Instance 
                    : null;
            }
        }

        protected override void OnDetached()
        {
            var entryField = Element as Entry;
            if (entryField != null)
            {
                // Removing a handler that was never added does nothing, so this also holds when
                // OnAttached returned early.
                entryField.PropertyChanged -= Entry_PropertyChanged;
            }
        }
    }
}
