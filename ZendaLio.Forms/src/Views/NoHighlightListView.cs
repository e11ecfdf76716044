using System;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// List whose rows show no selection highlight (a renderer turns it off). It can show a
    /// loading footer while more items are on their way, and reports user scrolling.
    /// </summary>
    public class NoHighlightListView : ListView
    {
        public NoHighlightListView()
        {
        }

        public NoHighlightListView(ListViewCachingStrategy cachingStrategy) : base(cachingStrategy)
        {
        }

        /// <summary>
        /// Raised while the user scrolls or flings the list.
        /// </summary>
        public event EventHandler UserScrolled;

        public void OnScrolled()
        {
            UserScrolled?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows a spinner under the last row while more items can be loaded.
        /// </summary>
        public void ShowMoreItemsFooter(bool show)
        {
            Footer = show
                ? new ActivityIndicator { IsRunning = true, HeightRequest = 20, Margin = new Thickness(0, 5) }
                : null;
        }
    }
}
