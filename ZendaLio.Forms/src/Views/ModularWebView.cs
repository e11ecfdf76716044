using System;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Web view for modular content. A renderer sizes it to its page, reports when the page has
    /// loaded, and hands tapped links to OpenLinkExternally.
    /// </summary>
    public class ModularWebView : WebView
    {
        public static readonly BindableProperty LoadedProperty = BindableProperty.Create(
            nameof(Loaded),
            typeof(bool),
            typeof(ModularWebView),
            default(bool));

        public bool Loaded
        {
            get => (bool)GetValue(LoadedProperty);
            set => SetValue(LoadedProperty, value);
        }

        /// <summary>
        /// A source set before the native view exists; the renderer applies it once created.
        /// </summary>
        public WebViewSource DeferredSource { get; set; }

        /// <summary>
        /// When false, tapped links are only reported and the page itself stays.
        /// </summary>
        public bool ExternalContentEnabled { get; set; }

        public event EventHandler<string> OnLinkTapped;

        public event EventHandler<bool> OnExit;

        public void OpenLinkExternally(string url)
        {
            OnLinkTapped?.Invoke(this, url);
        }

        public void Exit(bool reset = false)
        {
            OnExit?.Invoke(this, reset);
        }
    }
}
