/*
 * Hosts web content in an Android WebView with JavaScript, a native bridge registered as "native",
 * custom clients and a download listener, and keeps its dark rendering matched to the app theme.
 * OnElementChanged sets everything up once: activity pause and resume via MessagingCenter,
 * dark-mode settings and the clients. LoadedWebViewClient sends each navigation through a
 * UrlLoadingHandler and marks the Forms element Loaded when a page finishes. CustomWebChromeClient
 * serves file pickers and new-window requests by starting activities, and CustomDownloadListener
 * queues downloads with the system DownloadManager, falling back to a view intent and then an
 * alert. Dispose removes the subscriptions, the bridge and the clients.
 */
using System;
using System.IO;
using Android.Content;
using Android.OS;
using Android.Webkit;
using AndroidX.WebKit;
using Java.Interop;
using ZendaLio.Droid.Executors;
using ZendaLio.Forms.Views;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewWrappers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using OS = Android.OS;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.EmbeddedWebView), typeof(ZendaLio.Droid.Renderers.EmbeddedWebViewRenderer))]

namespace ZendaLio.Droid.Renderers
{
    public sealed class EmbeddedWebViewRenderer : WebViewRenderer, ILoadedRenderer
    {
        /// <summary>
        /// Resolved from the container on first use and shared by every renderer instance, because
        /// the field is static.
        /// </summary>
        private static Lazy<IDeviceInfoService> deviceInfoService = new Lazy<IDeviceInfoService>(() => Container.Instance.Retrieve<IDeviceInfoService>());

        public EmbeddedWebViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Called from LoadedWebViewClient.OnPageFinished. It sets Loaded only when it is currently
        /// false, so the property is not written again after later pages. A missing element is
        /// skipped by the null-conditional check.
        /// </summary>
        public void Loaded()
        {
            var webView = ((EmbeddedWebView)Element);
            if (webView?.Loaded == false)
            {
                webView.Loaded = true;
            }
        }

        public sealed class CustomWebChromeClient : WebChromeClient
        {
            /// <summary>
            /// Passed as the request code when the chooser starts; OnActivityResult only accepts
            /// results carrying this code.
            /// </summary>
            private static int _filechooserResultcode = 1;
            /// <summary>
            /// Holds the WebView's callback from OnShowFileChooser until OnActivityResult. It is
            /// cleared once a value has been delivered, so each callback receives one answer.
            /// </summary>
            IValueCallback _uploadMessage;
            Platform.Library.Droid.Services.IPlatformService _platformService = Container.Instance.Retrieve<Platform.Library.Droid.Services.IPlatformService>();

            /// <summary>
            /// For a result that is not cancelled, with data and the chooser's request code, the
            /// parsed URIs go to the stored callback. On cancel the callback receives null, which
            /// closes the page's pending file request with no files.
            /// </summary>
            private void OnActivityResult(int requestCode, global::Android.App.Result resultCode, Intent data)
            {
                if (resultCode != global::Android.App.Result.Canceled)
                {
                    if (data != null && requestCode == _filechooserResultcode)
                    {
                        if (_uploadMessage == null || data == null)
                            return;
                        _uploadMessage.OnReceiveValue(FileChooserParams.ParseResult((int)resultCode, data));
                        _uploadMessage = null;
                    }
                }
                else
                {
                    if (_uploadMessage != null)
                    {
                        _uploadMessage.OnReceiveValue(null);
                        _uploadMessage = null;
                    }
                }
            }

            public override bool OnShowFileChooser(global::Android.Webkit.WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
            {
                MainActivity mainActivity = _platformService.GetCurrentActivity() as MainActivity;
                _uploadMessage = filePathCallback;

                Intent intent = fileChooserParams.CreateIntent();
                if (!intent.Type.Equals("image/*"))
                {
                    intent.SetType("*/*");
                }

                mainActivity.StartActivity(intent, _filechooserResultcode, new System.Action<int, global::Android.App.Result, Intent>(OnActivityResult));
                var toReturn = true;

                GC.KeepAlive(webView);
                GC.KeepAlive(filePathCallback);
                GC.KeepAlive(fileChooserParams);

                return toReturn;
            }

            /// <summary>
            /// Reads the link behind the touch from the hit test and opens it with an ACTION_VIEW
            /// intent. If no app can handle it, nothing happens. Every path returns false, so the
            /// WebView never creates a new window itself.
            /// </summary>
            public override bool OnCreateWindow(global::Android.Webkit.WebView view, bool isDialog, bool isUserGesture, Message resultMsg)
            {
                var linkedURl = view.GetHitTestResult().Extra;
                if (string.IsNullOrEmpty(linkedURl))
                    return false;
                var context = view.Context;
                Intent browserIntent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(linkedURl));
                try
                {
                    context.StartActivity(browserIntent);
                }
                catch (ActivityNotFoundException)
                {
                }
                return false;
            }
        }

        public sealed class LoadedWebViewClient : WebViewClient
        {
            private ZendaLio.Droid.Executors.ExternalActionExecutor _externalActionExecutor;
            private ZendaLio.Portable.Handlers.UrlLoadingHandler _urlLoadingHandler;
            private ZendaLio.Forms.ViewWrappers.EmbeddedWebViewWrapper _embeddedWebViewWrapper;
            private EmbeddedWebViewRenderer _renderer;
            private readonly IDeviceInfoService _deviceInfoService;
            private ZendaLio.Portable.WebFunctionUrlParser _parser;

            /// <summary>
            /// Reads the renderer's Element, so it must be built after the element is set, as
            /// OnElementChanged does after calling base.
            /// </summary>
            public LoadedWebViewClient(EmbeddedWebViewRenderer renderer, global::Android.Webkit.WebView view, IDeviceInfoService deviceInfoService)
            {
                _renderer = renderer;
                _deviceInfoService = deviceInfoService;
                _parser = new ZendaLio.Portable.WebFunctionUrlParser();
                _externalActionExecutor = new ExternalActionExecutor(view, _deviceInfoService);
                _embeddedWebViewWrapper = new ZendaLio.Forms.ViewWrappers.EmbeddedWebViewWrapper((ZendaLio.Forms.Views.EmbeddedWebView)_renderer.Element);
            }

            [System.Obsolete]
            public override bool ShouldOverrideUrlLoading(global::Android.Webkit.WebView view, string url)
            {
                // A new handler is built on every navigation, but it shares the same parser,
                // executor and wrapper. Its return value decides whether the WebView skips loading
                // the URL.
                _urlLoadingHandler = new ZendaLio.Portable.Handlers.UrlLoadingHandler(_parser, _externalActionExecutor, _embeddedWebViewWrapper);
                return _urlLoadingHandler.ShouldOverrideUrlLoading(url);
            }

            /// <summary>
            /// Marks the element loaded before the base processing runs.
            /// </summary>
            public override void OnPageFinished(global::Android.Webkit.WebView view, string url)
            {
                _renderer?.Loaded();
                base.OnPageFinished(view, url);
            }

            /// <summary>
            /// Dropping the renderer reference makes any later OnPageFinished a no-op through the
            /// null-conditional call.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                _renderer = null;
                _parser = null;
                base.Dispose(disposing);
            }
        }
        public sealed class CustomDownloadListener : Java.Lang.Object, global::Android.Webkit.IDownloadListener
        {
            /// <summary>
            /// Returns the path unchanged when no file exists there. Otherwise it numbers the name
            /// until it finds a free one: if "report.pdf" exists, it tries "report (1).pdf", then
            /// "report (2).pdf". If every number is taken, it falls back to the original path.
            /// </summary>
            private string GetUniqueFilePath(string filePath)
            {
                if (!File.Exists(filePath))
                {
                    return filePath;
                }

                for (int i = 1; i < int.MaxValue; i++)
                {
                    var fileNameNoExt = Path.GetFileNameWithoutExtension(filePath);
                    var newFileName = $"{fileNameNoExt} ({i})" + Path.GetExtension(filePath);
                    var newFilePath = Path.Combine(Path.GetDirectoryName(filePath), newFileName);
                    if (!File.Exists(newFilePath))
                    {
                        return newFilePath;
                    }
                }

                return filePath;
            }

            /// <summary>
            /// Implements a void interface method, hence async void; every exception is caught
            /// inside. The file name is guessed from the URL, headers and MIME type and made unique
            /// against the Download folder under ExternalCacheDir. The request then targets the
            /// public Downloads directory under that name and notifies on completion.
            /// </summary>
            public async void OnDownloadStart(string url, string userAgent, string contentDisposition, string mimetype, long contentLength)
            {
                try
                {
                    string fileName = URLUtil.GuessFileName(url, contentDisposition, mimetype);
                    string dir = OS.Environment.DirectoryDownloads;
                    var filePath = Path.Combine(Path.Combine(global::Android.App.Application.Context.ExternalCacheDir.AbsolutePath, dir), fileName);
                    string uniqueFile = Path.GetFileName(GetUniqueFilePath(filePath));

                    global::Android.App.DownloadManager.Request request = new global::Android.App.DownloadManager.Request(global::Android.Net.Uri.Parse(url));
                    request.SetTitle(uniqueFile);
                    request.SetDescription("Downloading");
                    request.SetDestinationInExternalPublicDir(dir, uniqueFile);
                    request.SetNotificationVisibility(global::Android.App.DownloadVisibility.VisibleNotifyCompleted);
                    global::Android.App.DownloadManager dm = (global::Android.App.DownloadManager)global::Android.App.Application.Context.GetSystemService(Context.DownloadService);
                    dm.Enqueue(request);
                }
                catch (Exception)
                {
                    try
                    {
                        var downloadIntent = new Intent(Intent.ActionView);
                        downloadIntent.SetData(global::Android.Net.Uri.Parse(url));
                        global::Android.App.Application.Context.StartActivity(downloadIntent);
                    }
                    catch (Exception)
                    {
                        await Container.Instance.Retrieve<IAlertService>().DisplayDismissiveAlert("Oops!", "This file could not be downloaded.", "OK");
                    }
                }
            }
        }

        public override bool OnTouchEvent(global::Android.Views.MotionEvent e)
        {
            return base.OnTouchEvent(e);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            // Unhooks the theme handler from the old element, so only the current element's
            // renderer reacts to theme changes.
            if (e.OldElement != null)
            {
                Xamarin.Forms.Application.Current.RequestedThemeChanged -= Current_RequestedThemeChanged;
            }

            if (e.OldElement == null && Control != null) // only run once.
            {
                // Forwards MainActivity's pause and resume messages to the WebView. The
                // null-conditional calls tolerate a control that has already been released.
                MessagingCenter.Subscribe<MainActivity>(this, "OnPause", (sender) =>
                {
                    Control?.OnPause();
                });
                MessagingCenter.Subscribe<MainActivity>(this, "OnResume", (sender) =>
                {
                    Control?.OnResume();
                });
                var embeddedWebView = (EmbeddedWebView)e.NewElement;

                SetForceDark();

                // On devices with dark mode but no algorithmic darkening, the WebView uses only
                // the pages' own dark styling instead of darkening pages automatically.
                if (deviceInfoService.Value.SupportsDarkMode() && !WebViewFeature.IsFeatureSupported(global::AndroidX.WebKit.WebViewFeature.AlgorithmicDarkening))
                {
                    WebSettingsCompat.SetForceDarkStrategy(Control.Settings, WebSettingsCompat.DarkStrategyWebThemeDarkeningOnly);
                }

                // JavaScript is switched on before the bridge is added, so page scripts can reach
                // the "native" object.
                Control.Settings.JavaScriptEnabled = true;
                Control.AddJavascriptInterface(new WebNativeInterface(Context, this), "native");

                var ourclient = new LoadedWebViewClient(this, Control, deviceInfoService.Value);
                Control.SetWebViewClient(ourclient);
                Control.SetWebChromeClient(new CustomWebChromeClient());
                Control.SetDownloadListener(new CustomDownloadListener());
                // The keyboard-resize effect is looked up by its registered name and attached to
                // the new element.
                e.NewElement.Effects.Add(Xamarin.Forms.Effect.Resolve("ZendaLio.KeyboardResizeEffect"));

                Control.SetBackgroundColor(global::Android.Graphics.Color.Transparent);

                Xamarin.Forms.Application.Current.RequestedThemeChanged += Current_RequestedThemeChanged;
            }
        }

        /// <summary>
        /// Newer WebViews allow algorithmic darkening only while the effective theme is dark. Older
        /// ones switch force-dark on or off to match the theme. Called during setup and on every
        /// theme change, where the control may already be disposed.
        /// </summary>
        private void SetForceDark()
        {
            if (deviceInfoService.Value.SupportsDarkMode())
            {
                try
                {
                    if (WebViewFeature.IsFeatureSupported(global::AndroidX.WebKit.WebViewFeature.AlgorithmicDarkening))
                    {
                        WebSettingsCompat.SetAlgorithmicDarkeningAllowed(Control.Settings, ZendaLio.Forms.Views.Styles.EffectiveTheme == OSAppTheme.Dark);
                    }
                    else
                    {
                        WebSettingsCompat.SetForceDark(Control.Settings, ZendaLio.Forms.Views.Styles.EffectiveTheme == OSAppTheme.Dark ? WebSettingsCompat.ForceDarkOn : WebSettingsCompat.ForceDarkOff);
                    }
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
            }
        }

        private void Current_RequestedThemeChanged(object sender, AppThemeChangedEventArgs e)
        {
            SetForceDark();
        }

        /// <summary>
        /// Stops loading and ends every subscription, removes the bridge and both clients, loads an
        /// empty URL and reloads, and clears the element's effects before the base dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Control.StopLoading();

            MessagingCenter.Unsubscribe<MainActivity>(this, "OnPause");
            MessagingCenter.Unsubscribe<MainActivity>(this, "OnResume");
            Xamarin.Forms.Application.Current.RequestedThemeChanged -= Current_RequestedThemeChanged;
            Control.RemoveJavascriptInterface("native");
            Control.SetWebViewClient(null);
            Control.SetWebChromeClient(null);
            Control.LoadUrl(String.Empty);
            Control.Reload();
            Element.Effects.Clear();
            base.Dispose(disposing);
        }
    }
}
