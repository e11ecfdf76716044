/*
 * Backs a XAML-compiled content view whose constructor only loads its markup.
 */
using ZendaLio.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AuthorView : ContentView
    {
        public AuthorView()
        {
            // Builds the XAML-defined children; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
