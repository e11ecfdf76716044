/*
 * Code-behind for a content view whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListPostButton : ContentView
    {
        
        public ListPostButton()
        {
            // Creates the controls declared in the XAML, so named elements exist afterward.
            InitializeComponent();
        }
    }
}
