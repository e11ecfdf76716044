/*
 * WebViewClient that injects a script after each page finishes, so that the page reports its load
 * and its content height back through the native bridges. It also sends every navigation through
 * WebFunctionUrlParser. Normal links are raised through OnLinkTapped and load in place only when
 * external content is enabled; close commands exit the view. A URL that cannot be parsed shows a
 * broken-link dialog and is blocked.
 */
using System;
using Android.Content;
using Android.Webkit;
using ZendaLio.Forms.Views;
using ZendaLio.Portable;

namespace ZendaLio.Droid.Renderers
{
    public class LoadedWebViewClient : WebViewClient
    {
        private ModularWebViewRenderer _renderer;
        private WebFunctionUrlParser _parser;
        public event EventHandler<string>? OnLinkTapped;

        /// <summary>
        /// Calls the native and nativeheight bridges registered by ModularWebViewRenderer: Run once
        /// on load, then the rounded document height on load and after every DOM mutation, with the
        /// zero-delay timer so height is read after the change is laid out. It calls loaded
        /// directly when the document is already complete, because the load event has then passed.
        /// </summary>
        private string javascriptEventNotifications = @"function loaded() {
                    native.Run();
                    nativeheight.Run(Math.round(document.documentElement.getBoundingClientRect().height));

                    new MutationObserver(function(mutations) {
                        mutations.forEach(function() {
                            setTimeout(function() {
                                nativeheight.Run(Math.round(document.documentElement.getBoundingClientRect().height));
                            }, 0);
                        });
                    }).observe(document.body, {
                        attributes: true,
                        childList: true,
                        subtree: true   //Needed to keep track of iframe changes
                    });
                    //Should keep the window from scrolling out of view when focusing
					document.addEventListener('focusin', function(e) {
						window.scrollTo(0,0);
					});
                };
                window.addEventListener('load', loaded, false);
                if (document.readyState === 'complete') {
                    loaded();
                }";

        public LoadedWebViewClient(ModularWebViewRenderer renderer)
        {
            this._renderer = renderer;
            this._parser = new WebFunctionUrlParser();
        }

        public override void OnPageFinished(Android.Webkit.WebView? view, string? url)
        {
            base.OnPageFinished(view, url);
            // Injected again after every finished page, so each navigation gets its own observer
            // and height report.
            view?.EvaluateJavascript(javascriptEventNotifications, null);

        }
        /// <summary>
        /// Older signature; both overloads share ShouldOverride.
        /// </summary>
        [Obsolete]
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return ShouldOverride(view, url);
        }

        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView? view, IWebResourceRequest? request)
        {
            var url = request.Url.ToString();
            return ShouldOverride(view, url);
        }

        /// <summary>
        /// Returning true cancels the WebView's own navigation; false lets it load inside the view.
        /// </summary>
        private bool ShouldOverride(Android.Webkit.WebView? webview, string url)
        {
            WebFunctionKey key;
            try
            {
                key = _parser.GetWebFunction(new Uri(url));
            }
            catch (UriFormatException)
            {
                // The dialog is shown with the web view's context, and the navigation is
                // cancelled.
                new Android.App.AlertDialog.Builder(webview.Context)
                .SetTitle("Unable to open link")
                .SetMessage("This link is broken or has been cancelled.")
                .SetPositiveButton("OK", (s, a) => { }).Show();
                return true;
            }

            var childWebView = (ModularWebView)_renderer.Element!;

            switch (key)
            {
                // Every normal link is raised through OnLinkTapped; it also loads in place only
                // when ExternalContentEnabled is true, so with it false the view stays on its
                // current page.
                case WebFunctionKey.Normal:
                    this.OnLinkTapped?.Invoke(this, url);
                    return !childWebView.ExternalContentEnabled;
                // Both close keys cancel the navigation and call Exit, the Close key with true.
                case WebFunctionKey.CloseAll:
                    childWebView.Exit();
                    return true;
                case WebFunctionKey.Close:
                    childWebView.Exit(true);
                    return true;
            }
            // Any other key is cancelled.
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Drops references to the renderer and parser before the Java peer is released.
            this._renderer = null;
            _parser = null;
            base.Dispose(disposing);
        }
    }
}
