/*
 * Android effect that finds the element's topmost View ancestor and adds a tap recognizer there,
 * so taps on it invoke the callback that the Forms-side TapOutsideEffect stores for the element;
 * OnDetached removes that recognizer.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportEffect(typeof(ZendaLio.Droid.Effects.TapOutsideEffect), ZendaLio.Droid.Effects.Constants.TapOutsideEffect)]

namespace ZendaLio.Droid.Effects
{
    public class TapOutsideEffect : PlatformEffect
    {
        /// <summary>
        /// Kept so that OnDetached removes the same recognizer from the same view it was added to.
        /// </summary>
        View PreviousParent = null;
        GestureRecognizer PreviousRecognizer = null;

        protected override void OnAttached()
        {
            View formsView = (View)Element.Parent;

            // Climbs until the parent is null or is not a View, such as a Page, which leaves
            // formsView at the highest View.
            while (formsView.Parent != null)
            {
                if (!(formsView.Parent is View))
                {
                    break;
                }
                formsView = (View)formsView.Parent;
            }

            var tapRecognizer = new TapGestureRecognizer();
            tapRecognizer.Tapped += (sender, e) =>
            {
                ZendaLio.Forms.Effects.TapOutsideEffect.GetTappedOutside(Element).Invoke();
            };
            formsView.GestureRecognizers.Add(tapRecognizer);
            PreviousParent = formsView;
            PreviousRecognizer = tapRecognizer;
        }

        protected override void OnDetached()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (PreviousParent != null)
                {
                    PreviousParent.GestureRecognizers.Remove(PreviousRecognizer);
                }
                PreviousParent = null;
            });
        }
    }
}
