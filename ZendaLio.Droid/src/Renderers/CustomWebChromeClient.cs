/*
 * Web chrome client that lets pages open the system file picker and returns the chosen files to
 * the page, and that opens new-window links in an external app. OnShowFileChooser stores the
 * page's callback and starts the chooser through the current MainActivity; OnActivityResult later
 * answers that stored callback and clears it, so only one pending callback is kept at a time.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using AndroidX.Core.View;
using Platform.Library.Droid.Services;
using ZendaLio;
using ZendaLio.Portable;

namespace ZendaLio.Droid.Renderers
{
    public class CustomWebChromeClient : WebChromeClient
    {

        /// <summary>
        /// Request code passed to StartActivity and matched in OnActivityResult.
        /// </summary>
        private static int _filechooserResultcode = 1;
        private IValueCallback _uploadMessage;
        private IPlatformService _platformService = Container.Instance.Retrieve<IPlatformService>();


        private void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // On cancel the callback gets null, which releases the page's file input so the
            // chooser can be opened again.
            if (resultCode == Result.Canceled && _uploadMessage != null)
            {
                _uploadMessage.OnReceiveValue(null);
                _uploadMessage = null;
            }
            else
            {
                if (data != null)
                {
                    if (requestCode == _filechooserResultcode)
                    {
                        if (_uploadMessage == null || data == null)
                            return;

                        // ParseResult turns the result code and intent into the selected file URIs
                        // for the page.
                        _uploadMessage.OnReceiveValue(WebChromeClient.FileChooserParams.ParseResult((int)resultCode, data));
                        _uploadMessage = null;
                    }
                }
            }
        }

        public override bool OnShowFileChooser(WebView? webView, IValueCallback? filePathCallback, FileChooserParams? fileChooserParams)
        {
            MainActivity activity = _platformService.GetCurrentActivity() as MainActivity;
            _uploadMessage = filePathCallback;

            // The intent is built from the page's file-input settings, such as accepted types.
            Intent intent = fileChooserParams.CreateIntent();

            activity?.StartActivity(intent, _filechooserResultcode, OnActivityResult);

            // Returning true tells the WebView that the callback will be answered.
            return true;
        }

        public override bool OnCreateWindow(WebView? view, bool isDialog, bool isUserGesture, Android.OS.Message resultMsg)
        {
            // The URL comes from the last hit test on the view; without one, no window is opened.
            var url = view?.GetHitTestResult().Extra;

            if (string.IsNullOrEmpty(url))
                return false;

            Context context =view.Context;
            Intent browserIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
            try
            {
                // If no installed app can handle the URL, the exception is swallowed and nothing
                // opens.
                context.StartActivity(browserIntent);
            }
            catch (ActivityNotFoundException)
            {
            }
            // Returns false, so no new window is created inside lorbedor.
            return false;
        }

    }
}
