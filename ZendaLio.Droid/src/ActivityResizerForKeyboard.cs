/*
 * Fits the activity's content view to the visible window area each time a layout pass changes it,
 * as when the soft keyboard opens. The constructor hooks the global layout event of the content
 * frame's first child and keeps that child's layout params. On each event, it reads the visible
 * frame's bottom; when that differs from the last value, it sets the value as the child's height
 * and requests a layout.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace ZendaLio.Droid {
    /// <summary>
    /// Android: The Keyboard will block fields at bottom of the screen
    /// when using AdjustPan mode.  This resizes the screen to move focus
    /// to the field when the Keyboard is opened.
    /// </summary>
    public class ActivityResizerForKeyboard {
        private readonly View mChildOfContent;
        private int usableHeightPrevious;
        private FrameLayout.LayoutParams frameLayoutParams;

        public static void AssistActivity( Android.App.Activity activity ) {
            new ActivityResizerForKeyboard( activity );
        }

        private ActivityResizerForKeyboard( Android.App.Activity activity ) {
            var content = (FrameLayout)activity.FindViewById( Android.Resource.Id.Content );
            mChildOfContent = content.GetChildAt( 0 );
            mChildOfContent.ViewTreeObserver.GlobalLayout += ( sender, e ) => { PossiblyResizeChildOfContent(); };
            frameLayoutParams = (FrameLayout.LayoutParams)mChildOfContent.LayoutParameters;
        }

        private void PossiblyResizeChildOfContent() {
            int usableHeightNow = ComputeUsableHeight();
            if ( usableHeightNow != usableHeightPrevious ) {
                int screenHeight = mChildOfContent.RootView.Height;
                int heightDifference = screenHeight - usableHeightNow;

                // This reduces to usableHeightNow: with a 2000 root and a visible bottom of 1200,
                // the difference is 800 and the height becomes 1200.
                frameLayoutParams.Height = screenHeight - heightDifference;

                mChildOfContent.RequestLayout();
                usableHeightPrevious = usableHeightNow;
            }
        }

        private int ComputeUsableHeight() {
            var r = new Rect();
            mChildOfContent.GetWindowVisibleDisplayFrame( r );
            return r.Bottom;
        }
    }
}
