/*
 * Renders a PDF file from a local path inside the pdf.js viewer page bundled as an Android asset.
 * The file URL is passed to the viewer as its file query parameter. When the renderer is disposed,
 * the file is deleted through IExternalFileService.
 */
using Android.Content;
using Android.Graphics;
using Android.Webkit;
using AndroidX.WebKit;
using Flurl;
using ZendaLio.Portable;
using ZendaLio.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

namespace ZendaLio.Droid.Renderers
{
    /// <summary>
    /// Shows a local PDF through the pdf.js viewer bundled in lorbedor's assets and deletes that
    /// file when the renderer is disposed.
    /// </summary>
    public class PDFReaderWebViewRenderer : WebViewRenderer
    {
        private string _customUri;
        private readonly IExternalFileService _externalFileService = Xamarin.Forms.DependencyService.Get<IExternalFileService>();

        public PDFReaderWebViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                Control.SetBackgroundColor(Color.Transparent);

                var element = Element as PDFReaderWebView;

                Control.Settings.AllowUniversalAccessFromFileURLs = false;
                Control.Settings.AllowFileAccessFromFileURLs = true;
                Control.Settings.AllowFileAccess = true;

                _customUri = element.Uri;

                string url = $"file://{_customUri}";
                Url fileUrl = new Url("file:///android_asset/pdfjs/web/viewer.html")
                              .SetQueryParam("file", url, isEncoded: false, NullValueHandling.Remove);

                Control.LoadUrl(fileUrl);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Deletes the path recorded in OnElementChanged.
            _externalFileService.DeleteFileFromDevice(_customUri);

            base.Dispose(disposing);
        }
    }
}
