/*
 * Code-behind for a content view whose layout is defined in XAML.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    public partial class ShareLayoutView : ContentView
    {
        public ShareLayoutView()
        {
            // Builds the XAML-declared children, so it must run before anything uses them.
            InitializeComponent();
        }
    }
}
