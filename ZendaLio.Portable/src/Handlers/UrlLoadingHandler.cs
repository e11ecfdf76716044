using System;
using ZendaLio.Portable.Executors;
using ZendaLio.Portable.ViewWrappers;

namespace ZendaLio.Portable.Handlers
{
    /// <summary>
    /// Decides where a link tapped in an embedded web view goes: mail and phone links and ordinary
    /// links to their apps, Close and CloseAll close the view; the web view itself loads none.
    /// </summary>
    public class UrlLoadingHandler
    {
        private readonly IWebFunctionUrlParser _parser;
        private readonly IExternalActionExecutor _externalActionExecutor;
        private readonly IWebViewWrapper _webViewWrapper;

        public UrlLoadingHandler(IWebFunctionUrlParser parser, IExternalActionExecutor externalActionExecutor, IWebViewWrapper webViewWrapper)
        {
            _parser = parser;
            _externalActionExecutor = externalActionExecutor;
            _webViewWrapper = webViewWrapper;
        }

        /// <summary>
        /// True when the web view must not load the URL itself.
        /// </summary>
        public bool ShouldOverrideUrlLoading(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return true;
            }

            if (uri.Scheme == Uri.UriSchemeMailto)
            {
                _externalActionExecutor.StartExternalAction(ExternalActionType.Mail, url);
                return true;
            }

            if (uri.Scheme == "tel")
            {
                _externalActionExecutor.StartExternalAction(ExternalActionType.Phone, url);
                return true;
            }

            switch (_parser.GetWebFunction(uri))
            {
                case WebFunctionKey.Normal:
                    _externalActionExecutor.StartExternalAction(ExternalActionType.Browser, url);
                    break;
                case WebFunctionKey.CloseAll:
                    _webViewWrapper.Exit(false);
                    break;
                case WebFunctionKey.Close:
                    _webViewWrapper.Exit(true);
                    break;
            }

            return true;
        }
    }
}
