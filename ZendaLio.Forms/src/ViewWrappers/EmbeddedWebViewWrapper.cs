using ZendaLio.Forms.Views;
using ZendaLio.Portable.ViewWrappers;

namespace ZendaLio.Forms.ViewWrappers
{
    /// <summary>
    /// Lets the portable URL handler close an embedded web view.
    /// </summary>
    public class EmbeddedWebViewWrapper : IWebViewWrapper
    {
        private readonly EmbeddedWebView _webView;

        public EmbeddedWebViewWrapper(EmbeddedWebView webView)
        {
            _webView = webView;
        }

        public void Exit(bool reset)
        {
            _webView?.Exit(reset);
        }
    }
}
