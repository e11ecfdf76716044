/*
 * Sets up the native WebView once, when the element is first attached: JavaScript on, two named
 * bridges, LoadedWebViewClient for navigation and height reports, CustomWebChromeClient, a
 * download dialog, dark-mode settings and a transparent background. The bridges receive this
 * renderer, whose public Loaded and Resize mark the element as loaded and set its HeightRequest to
 * the content height. The WebView also follows activity pause and resume messages and reapplies
 * dark settings on theme changes, and Dispose removes these registrations.
 */
using System;
using Android.Content;
using Android.Webkit;
using AndroidX.WebKit;
using ZendaLio.Forms.Views;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ILoadedRenderer = ZendaLio.Droid.ILoadedRenderer;
using MotionEventActions = Android.Views.MotionEventActions;

[assembly: ExportRenderer(typeof(ModularWebView), typeof(ZendaLio.Droid.Renderers.ModularWebViewRenderer))]
namespace ZendaLio.Droid.Renderers
{
    /// <summary>
    /// Web view that follows lorbedor's dark theme, grows to its content height, routes links and
    /// page-closing commands, and blocks downloads.
    /// </summary>
    public class ModularWebViewRenderer : WebViewRenderer, ILoadedRenderer
    {
        /// <summary>
        /// Resolved lazily, once, and shared by all renderers.
        /// </summary>
        private static readonly Lazy<IDeviceInfoService> deviceInfoService = new Lazy<IDeviceInfoService>(() => Container.Instance.Retrieve<IDeviceInfoService>());
        /// <summary>
        /// Last height applied by Resize, used by NeedsResize to filter small changes.
        /// </summary>
        private int _oldHeight;

        public ModularWebViewRenderer(Context context) : base(context)
        {
        }


        /// <summary>
        /// Writes only when Loaded is false, so repeated calls after the first change nothing.
        /// </summary>
        public void Loaded()
        {
            var webView = (ModularWebView)this.Element!;
            if (webView?.Loaded == false)
            {
                webView.Loaded = true;
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
            {
                // A detached element no longer drives dark-mode updates.
                Application.Current.RequestedThemeChanged -= Current_RequestedThemeChanged;
            }
            // Setup runs only on the first attach with a native control in place.
            if (e.OldElement == null && this.Control != null)
            {
                // Keyed by this renderer, these subscriptions pause and resume the WebView
                // together with MainActivity; Dispose removes them.
                MessagingCenter.Subscribe<MainActivity>(this, "OnPause", (sender) =>
                {
                    this.Control?.OnPause();
                });

                MessagingCenter.Subscribe<MainActivity>(this, "OnResume", (sender) =>
                {
                    this.Control?.OnResume();
                });

                if (e.OldElement != null)
                {
                    this.Control.Touch -= Control_Touch;
                }

                var webView = (ModularWebView)e.NewElement;

                SetForceDark();

                // Where algorithmic darkening is missing, darkening is limited to what the page's
                // own theme support provides.
                if (deviceInfoService.Value.SupportsDarkMode()
                    && !AndroidX.WebKit.WebViewFeature.IsFeatureSupported(AndroidX.WebKit.WebViewFeature.AlgorithmicDarkening))
                {
                    WebSettingsCompat.SetForceDarkStrategy(this.Control.Settings, WebSettingsCompat.DarkStrategyWebThemeDarkeningOnly);
                }

                // The view starts at height 1 and grows through Resize once the page reports its
                // content height.
                this.Element.HeightRequest = 1;
                this.Control.Settings.JavaScriptEnabled = true;
                // These names must match the objects the injected script calls: native and
                // nativeheight.
                this.Control.AddJavascriptInterface(new WebNativeInterface(this.Context, this), "native");
                this.Control.AddJavascriptInterface(new WebNativeHeightInterface(this.Context, this), "nativeheight");


                // Download requests get a dialog instead of a download.
                this.Control.SetDownloadListener(new DownloadListener(this.Context));

                LoadedWebViewClient loadedWebViewClient = new LoadedWebViewClient(this);
                loadedWebViewClient.OnLinkTapped += LoadedWebViewClient_OnLinkTapped;
                this.Control.SetWebViewClient(loadedWebViewClient);
                this.Control.SetWebChromeClient(new CustomWebChromeClient());
                this.Control.SetBackgroundColor(Android.Graphics.Color.Transparent);

                // A deferred source is applied only after the clients and bridges are set, so the
                // first page load already goes through them.
                if (webView.DeferredSource != null)
                    this.Element.Source = webView.DeferredSource;

                this.Control.Touch += Control_Touch;

                Application.Current.RequestedThemeChanged += Current_RequestedThemeChanged;

                // The keyboard resize effect is resolved by its registered name and attached to
                // the element.
                e.NewElement.Effects.Add(Effect.Resolve("ZendaLio.KeyboardResizeEffect"));
            }

        }

        /// <summary>
        /// Does nothing unless the device supports dark mode. Where algorithmic darkening is
        /// supported, it is allowed only while the effective theme is dark; otherwise force-dark is
        /// turned on or off to match. A WebView that has already been disposed is skipped through
        /// the catch.
        /// </summary>
        private void SetForceDark()
        {
            if (deviceInfoService.Value.SupportsDarkMode())
            {
                try
                {
                    if (AndroidX.WebKit.WebViewFeature.IsFeatureSupported(AndroidX.WebKit.WebViewFeature.AlgorithmicDarkening))
                    {
                        WebSettingsCompat.SetAlgorithmicDarkeningAllowed(this.Control.Settings,
                            Forms.Views.Styles.EffectiveTheme == OSAppTheme.Dark);
                    }
                    else
                    {
                        WebSettingsCompat.SetForceDark(this.Control!.Settings,
                            Forms.Views.Styles.EffectiveTheme == OSAppTheme.Dark ? WebSettingsCompat.ForceDarkOn : WebSettingsCompat.ForceDarkOff);
                    }
                }
                catch (ObjectDisposedException)
                {
                    // WebView already disposed and not set to null... Do nothing.
                }
            }
        }

        private void Current_RequestedThemeChanged(object sender, AppThemeChangedEventArgs e)
        {
            SetForceDark();
        }

        /// <summary>
        /// When a second finger goes down, the parent may no longer intercept touches, so pinch
        /// gestures stay in the WebView; lifting that finger hands control back. Each event is then
        /// passed on to the WebView's OnTouchEvent.
        /// </summary>
        private void Control_Touch(object sender, Android.Views.View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Pointer2Down:
                    this.Control!.Parent.RequestDisallowInterceptTouchEvent(true);
                    break;
                case MotionEventActions.Pointer2Up:
                    this.Control!.Parent.RequestDisallowInterceptTouchEvent(false);
                    break;
            }
            this.Control!.OnTouchEvent(e.Event);
        }

        /// <summary>
        /// Stops the nested scroll after each step that the base class handles.
        /// </summary>
        public override void OnNestedScroll(Android.Views.View target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed)
        {
            base.OnNestedScroll(target, dxConsumed, dyConsumed, dxUnconsumed, dyUnconsumed);
            this.StopNestedScroll();
        }

        private bool NeedsResize(int height)
        {
            // Zero is ignored and changes under 3 are skipped: from 500, 502 is ignored, while 503
            // or 497 resizes.
            return height != 0 && (Math.Abs(height - _oldHeight) >= 3);
        }



        private void LoadedWebViewClient_OnLinkTapped(object? sender, string url)
        {
            (this.Element as ModularWebView)?.OpenLinkExternally(url);
        }

        public void Resize(int height)
        {
            if (NeedsResize(height) && this.Element is ModularWebView modularWebView)
            {
                // HeightRequest is set on the main thread so callers on any thread can use Resize;
                // _oldHeight is updated at once, so repeated reports are filtered before the
                // posted update runs.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (this.Element != null)
                        this.Element.HeightRequest = height;
                });
                _oldHeight = height;
            }
        }

        /// <summary>
        /// Stops loading, removes both MessagingCenter subscriptions, the theme handler, the
        /// bridges, the listener and both clients, loads an empty URL and clears the element's
        /// effects before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Control!.StopLoading();
            MessagingCenter.Unsubscribe<MainActivity>(this, "OnPause");
            MessagingCenter.Unsubscribe<MainActivity>(this, "OnResume");
            Application.Current.RequestedThemeChanged -= Current_RequestedThemeChanged;
            this.Control.RemoveJavascriptInterface("native");
            this.Control.RemoveJavascriptInterface("nativeheight");
            this.Control.SetDownloadListener(null);
            this.Control.SetWebViewClient(null);
            this.Control.SetWebChromeClient(null);
            this.Control.LoadUrl("");
            this.Control.Reload();
            this.Element.Effects.Clear();
            base.Dispose(disposing);
        }


        /// <summary>
        /// Every download request shows an informational dialog and nothing is downloaded; the
        /// context is released on dispose.
        /// </summary>
        private class DownloadListener : Java.Lang.Object, IDownloadListener
        {
            private Context _context;

            public DownloadListener(Context context)
            {
                _context = context;
            }

            public void OnDownloadStart(string url, string userAgent, string contentDisposition,
                string mimetype, long contentLength)
            {
                Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(_context);
                builder.SetTitle("Download");
                builder.SetMessage("This item is not available for download.");
                builder.SetPositiveButton("OK", delegate
                {
                    //DoNothing Here
                });
                builder.Show();
            }
            protected override void Dispose(bool disposing)
            {
                this._context = null;
                base.Dispose(disposing);
            }


        }
    }
}
