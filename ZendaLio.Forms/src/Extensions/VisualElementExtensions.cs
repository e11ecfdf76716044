/*
 * Plays short scale animations on visual elements and swallows any exception they throw.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZendaLio.Forms.Extensions
{
    public static class VisualElementExtensions
    {
        /// <summary>
        /// Four steps of 150, 150, 150 and 200 ms give a 650 ms pulse that settles at scale 1.
        /// </summary>
        public static async Task Pulse(this VisualElement image)
        {
            try
            {
                await image.ScaleTo(0.8, 150, Easing.SinInOut);
                await image.ScaleTo(1.3, 150, Easing.SinInOut);
                await image.ScaleTo(0.9, 150, Easing.SinInOut);
                await image.ScaleTo(1, 200, Easing.SinInOut);
            }
            catch {}
        }

        /// <summary>
        /// Because this is async void, callers cannot await the 450 ms bump or observe when it
        /// ends.
        /// </summary>
        public static async void Bump(this VisualElement image)
        {
            try
            {
                await image.ScaleTo(0.96, 150, Easing.SinInOut);
                await image.ScaleTo(1.02, 150, Easing.SinInOut);
                await image.ScaleTo(1, 150, Easing.SinInOut);
            }
            catch { }
        }

        public static async Task PopIn(this VisualElement view)
        {
            try
            {
                // The view is made visible before scaling starts, so it grows from its current
                // scale. After PopOut that scale is 0, giving 0 → 1.3 → 0.9 → 1.
                view.IsVisible = true;

                await view.ScaleTo(1.3, 150, Easing.SinInOut);
                await view.ScaleTo(0.9, 150, Easing.SinInOut);
                await view.ScaleTo(1, 200, Easing.SinInOut);
            }
            catch { }
        }

        public static async Task PopOut(this VisualElement view)
        {
            try
            {
                await view.ScaleTo(1.1, 150, Easing.SinInOut);
                await view.ScaleTo(0, 200, Easing.SinInOut);

                // The view is hidden only after shrinking to 0, and it stays at scale 0 for the
                // next PopIn.
                view.IsVisible = false;
            }
            catch { }
        }
    }
}
