/*
 * Keeps the activity's root content sized to the area the soft keyboard leaves visible. On attach
 * it sets the window to adjust-resize mode, takes the first child of the activity's content frame
 * and its frame layout params, and subscribes to global layout passes. An EmbeddedWebView element
 * can also request a resize through its NeedsResize event. On each pass the code compares the
 * bottom of the visible display frame with the last value seen; when it has moved, it sets the
 * root's height to match and requests layout. OnAttached must run before ResetHeight, because
 * ResetHeight reads the fields set there.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using ZendaLio.Droid.Effects;
using ZendaLio.Forms.Effects;
using ZendaLio.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Rect = Android.Graphics.Rect;

[assembly: ExportEffect(typeof(KeyboardResizeEffect), Constants.KeyboardResizeEffect)]

namespace ZendaLio.Droid.Effects
{
    public class KeyboardResizeEffect : PlatformEffect
    {
        Android.Views.View rootContent;
        /// <summary>
        /// Starts at 0, so the first resize check that sees a nonzero frame bottom applies a
        /// height.
        /// </summary>
        int usableHeightPrevious;
        FrameLayout.LayoutParams frameLayoutParams;

        public KeyboardResizeEffect()
        {
            // Created once in the constructor, so OnDetached can unsubscribe the same delegate
            // instance.
            handler = (s, e) => ResetHeight();
        }

        public void ResetHeight()
        {
            var usableHeightSansKeyboard = GetWindowHeight();
            if (usableHeightSansKeyboard != usableHeightPrevious)
            {
                var heightWithoutKeyboard = rootContent.RootView.Height;
                // The subtraction cancels out. With a root height of 2000 and a visible bottom of
                // 1200, the keyboard height is 800 and the new height is 1200, which is the
                // visible bottom itself.
                var keyboardHeight = heightWithoutKeyboard - usableHeightSansKeyboard;
                frameLayoutParams.Height = heightWithoutKeyboard - keyboardHeight;
                rootContent.RequestLayout();
                usableHeightPrevious = usableHeightSansKeyboard;
            }
        }

        EventHandler handler;

        protected override void OnAttached()
        {
            var activity = Container.Context.GetActivity();
            activity.Window.SetSoftInputMode(SoftInput.AdjustResize | SoftInput.StateUnchanged);
            var content = (FrameLayout)activity.FindViewById(Android.Resource.Id.Content);
            rootContent = content.GetChildAt(0);
            rootContent.RootView.Focusable = false;
            rootContent.RootView.FocusableInTouchMode = false;
            rootContent.ViewTreeObserver.GlobalLayout += handler;
            frameLayoutParams = (FrameLayout.LayoutParams)rootContent.LayoutParameters;

            if (Element is EmbeddedWebView webView)
                webView.NeedsResize += WebView_NeedsResize;
        }

        private void WebView_NeedsResize(object sender, EventArgs e) => ResetHeight();

        protected override void OnDetached()
        {
            rootContent.ViewTreeObserver.GlobalLayout -= handler;

            if (Element is EmbeddedWebView webView)
                webView.NeedsResize -= WebView_NeedsResize;
        }

        private int GetWindowHeight()
        {
            var r = new Rect();
            rootContent.GetWindowVisibleDisplayFrame(r);
            // The bottom edge is used rather than the height, so a status bar at the top still
            // counts toward the usable height.
            return r.Bottom;
        }
    }
}
