/*
 * Code-behind for a content view whose XAML is compiled at build time and loaded by its
 * constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ZendaLio.Forms.Extensions;

namespace ZendaLio.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloatingErrorView : ContentView
    {
        public FloatingErrorView()
        {
            // Builds the child elements declared in the XAML; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
