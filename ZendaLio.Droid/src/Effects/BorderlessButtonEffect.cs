/*
 * Strips an Android button down to its content while the effect is attached by clearing its
 * padding, minimum sizes and background. The original padding is saved in four fields so that
 * detaching can put it back.
 */
using Android.Graphics.Drawables;
using Android.Widget;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportEffect(typeof(ZendaLio.Droid.Effects.BorderlessButtonEffect), ZendaLio.Droid.Effects.Constants.BorderlessButtonEffect)]

namespace ZendaLio.Droid.Effects
{
    public class BorderlessButtonEffect : PlatformEffect
    {
        /// <summary>
        /// These four fields are filled in OnAttached before the padding is zeroed, and OnDetached
        /// reads them back.
        /// </summary>
        int prevTop;
        int prevBottom;
        int prevLeft;
        int prevRight;

        Button Button
        {
            get
            {
                return Control as Button;
            }
        }

        protected override void OnAttached()
        {
            prevTop = Button.PaddingTop;
            prevBottom = Button.PaddingBottom;
            prevLeft = Button.PaddingLeft;
            prevRight = Button.PaddingRight;

            Button.SetPadding(0, 0, 0, 0);
            // Both the TextView minimums and the View minimums are zeroed, because the button
            // keeps them separately and either one could keep it from shrinking.
            Button.SetMinWidth(0);
            Button.SetMinHeight(0);
            Button.SetMinimumWidth(0);
            Button.SetMinimumHeight(0);
            Button.SetBackground(null);
        }

        protected override void OnDetached()
        {
            (Control as Button).SetPadding(prevLeft, prevTop, prevRight, prevBottom);
        }
    }
}
