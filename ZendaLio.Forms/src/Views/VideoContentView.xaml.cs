/*
 * Code-behind for a XAML view derived from TABContentView, with its markup compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZendaLio.Portable.Extensions;
using static ZendaLio.Forms.Views.VideoView;
using ZendaLio.Forms.Controls;

namespace ZendaLio.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VideoContentView : TABContentView
    {
        public VideoContentView()
        {
			// Elements named in the XAML stay null until this call builds them.
			InitializeComponent();
        }
    }
}
