/*
 * Backs a XAML-defined resource dictionary, loading its markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms
{
    public partial class AppResources : ResourceDictionary
    {
        public AppResources()
        {
            // Fills this dictionary with the entries declared in the paired XAML.
            InitializeComponent();
        }
    }
}
