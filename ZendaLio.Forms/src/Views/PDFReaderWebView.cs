using System;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Web view that shows the local PDF file at Uri. When its renderer lets go of it,
    /// CleanUpRequested tells the owner that the file may be removed.
    /// </summary>
    public class PDFReaderWebView : WebView
    {
        public static readonly BindableProperty UriProperty =
            BindableProperty.Create(nameof(Uri), typeof(string), typeof(PDFReaderWebView), default(string));

        public event EventHandler CleanUpRequested;

        public string Uri
        {
            get => (string)GetValue(UriProperty);
            set => SetValue(UriProperty, value);
        }

        public void RaiseCleanUpRequested()
        {
            CleanUpRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
