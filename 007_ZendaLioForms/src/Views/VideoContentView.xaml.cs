using ZendaLio.Forms.Reactive;
using ZendaLio.Portable.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZendaLio.Forms.Partials;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Relay.RelayData;
using static ZendaLio.Forms.Partials.VideoView;
using static ZendaLio.Forms.Partials.WebViewContent;
using ZendaLio.Forms.Controls;

namespace ZendaLio.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VideoContentView : TABContentView
    {
        /// <summary>
        /// Page with no code-behind logic; the video player's caption, image, file name, address
        /// and per-platform full-screen flag are all set in the XAML.
        /// </summary>
        public VideoContentView()
        {
			// Must run before anything touches videoView, since the compiled XAML creates it here.
			InitializeComponent();
        }
    }
}
