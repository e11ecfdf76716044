/*
 * Switches the hosting activity's window to resize-for-keyboard mode while a PostFormPage is on
 * screen. When the page's view leaves the window, it restores the previous soft input mode.
 */
using Android.Content;
using Android.Widget;
using Android.Views;
using Xamarin.Forms.Platform.Android;
using ZendaLio.Forms.Views;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.PostFormPage), typeof(ZendaLio.Droid.PostFormPageRenderer))]

namespace ZendaLio.Droid
{
    public class PostFormPageRenderer : PageRenderer
    {
        /// <summary>
        /// The mode is saved on attach so that detach can restore whatever mode the activity had
        /// before this page appeared.
        /// </summary>
        SoftInput _originalSoftInputMode;

        PostFormPage Page
        {
            get
            {
                return Element as PostFormPage;
            }
        }

        Android.App.Activity Activity
        {
            get
            {
                return Context as Android.App.Activity;
            }
        }

        public PostFormPageRenderer(Context context) : base(context)
        {

        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Without a PostFormPage element or an Activity context there is no window to adjust,
            // so both attach and detach skip their work.
            if (Page == null || Activity == null)
                return;

            _originalSoftInputMode = Activity.Window.Attributes.SoftInputMode;
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
            ActivityResizerForKeyboard.AssistActivity(Activity);
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            if (Page == null || Activity == null)
                return;

            Activity.Window.SetSoftInputMode(_originalSoftInputMode);
        }
    }
}
