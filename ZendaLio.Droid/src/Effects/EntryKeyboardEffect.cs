/*
 * Sets an Android EditText's keyboard action key from the shared Forms effect attached to the
 * element, then passes the text field's editor actions back to that effect. Send, Next and Done
 * map to the IME action of the same name. Controls that are not EditText are left unchanged.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views.InputMethods;
using Android.Widget;
using ZendaLio.Forms.Effects;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportEffect(typeof(ZendaLio.Droid.Effects.EntryKeyboardEffect), ZendaLio.Droid.Effects.Constants.EntryKeyboardEffect)]

namespace ZendaLio.Droid.Effects
{
    public class EntryKeyboardEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            var editText = Control as EditText;
            if (editText != null)
            {
                // The cast is to the shared Forms effect type, which carries Action and
                // OnCompleted. FirstOrDefault gives null when the element has no such effect.
                var effect = (Forms.Effects.EntryKeyboardEffect)Element.Effects.FirstOrDefault(e => e is Forms.Effects.EntryKeyboardEffect);
                // Any other action, or no matching effect, leaves ImeNull.
                var imeAction = ImeAction.ImeNull;
                if (effect != null)
                {
                    switch (effect.Action)
                    {
                        case EntryKeyboardAction.Send:
                            imeAction = ImeAction.Send;
                            break;
                        case EntryKeyboardAction.Next:
                            imeAction = ImeAction.Next;
                            break;
                        case EntryKeyboardAction.Done:
                            imeAction = ImeAction.Done;
                            break;
                    }
                }

                editText.ImeOptions = imeAction;
                // Every editor action, whatever the key, calls OnCompleted with the element.
                editText.EditorAction += (sender, e) =>
                {
                    effect.OnCompleted(Element);
                };
            }
        }

        /// <summary>
        /// Detaching leaves the IME option and the EditorAction handler in place.
        /// </summary>
        protected override void OnDetached()
        {
        }
    }
}
