/*
 * A content view with no behaviour of its own; its content comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZendaLio.Forms.Effects;

namespace ZendaLio.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloatingButton : ContentView
    {
        public FloatingButton()
        {
            InitializeComponent();
        }
    }
}
