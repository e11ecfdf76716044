using Android.Content;
using Android.Graphics;
using Android.Webkit;
using Flurl;
using ZendaLio.Forms.Views;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(PDFReaderWebView), typeof(Platform.Library.Droid.Renderers.PDFReaderWebViewRenderer))]

namespace Platform.Library.Droid.Renderers
{
    /// <summary>
    /// Shows a local PDF inside the bundled pdf.js viewer.
    /// </summary>
    public class PDFReaderWebViewRenderer : BaseDroidWebViewRenderer
    {
        public PDFReaderWebViewRenderer(Context context) : base(context, new PDFReaderWebViewRendererImpl())
        {
        }
    }

    public class PDFReaderWebViewRendererImpl : DroidRendererImpl<global::Xamarin.Forms.WebView, WebView>
    {
        private void LoadCurrentUri(global::Xamarin.Forms.WebView element, WebView control)
        {
            var uri = (element as PDFReaderWebView)?.Uri;
            if (uri == null)
            {
                return;
            }

            // Note that WebView.Uri is not the way to set the uri here - it will FAIL to find our file
            // because it doesn't know that our file is in the application bundle or
            // android assets, so we just pass it to Control, which does know
            // about those locations
            string parameterisedUri = $"file://{uri}";
            var pdfJSUri = $"file:///android_asset/pdfjs/web/viewer.html".SetQueryParam("file", parameterisedUri).ToString().Replace("file://a", "file:///a");

            control.LoadUrl(pdfJSUri);
        }

        public override void Cleanup(global::Xamarin.Forms.WebView oldElement, WebView control)
        {
            (oldElement as PDFReaderWebView)?.RaiseCleanUpRequested();
        }

        protected override global::Xamarin.Forms.WebView ConfigureElement(global::Xamarin.Forms.WebView newElement, WebView control)
        {
            control.SetBackgroundColor(Color.Transparent);
            // File pages may read other files so pdf.js can open the PDF, but they cannot access
            // universal origins.
            control.Settings.AllowUniversalAccessFromFileURLs = false;
            control.Settings.AllowFileAccessFromFileURLs = true;
            control.Settings.AllowFileAccess = true;
            LoadCurrentUri(newElement, control);

            return newElement;
        }

        public override void HandlePropertyChanged(string propertyName, global::Xamarin.Forms.WebView element, WebView control, System.Action basePropertyChangedHandler)
        {
            // Runs the default handling first, then reloads the viewer when Uri changes.
            basePropertyChangedHandler.Invoke();
            if (propertyName == PDFReaderWebView.UriProperty.PropertyName)
            {
                LoadCurrentUri(element, control);
            }
        }
    }
}
