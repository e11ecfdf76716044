/*
 * Registers the bound build view model's connectivity listener while the page is visible and
 * unregisters it when the page disappears.
 */
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views
{
    public partial class BuildLoadPage : TABContentPage
    {
        public BuildLoadPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when BindingContext is not a BuildViewModel, so one must be bound before the page
        /// appears.
        /// </summary>
        BuildViewModel ViewModel => this.BindingContext as BuildViewModel;

        protected override void OnAppearing()
        {
            base.OnAppearing ();
            ViewModel.RegisterConnectivityListener ();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing ();
            // Matches the registration made in OnAppearing.
            ViewModel.UnRegisterConnectivityListener ();
        }
    }
}
