/*
 * Shows an onboarding page whose view model listens for connectivity changes only while the page
 * is on screen, subscribing on appearing and unsubscribing on disappearing.
 */
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Onboarding
{
	public partial class MustRegisterPage : TABContentPage, IHasTitleBarColour
	{
		public MustRegisterPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Yields null when the binding context is not a MustRegisterViewModel.
		/// </summary>
		public MustRegisterViewModel ViewModel => BindingContext as MustRegisterViewModel;

        protected override void OnAppearing()
        {
			base.OnAppearing();
			ViewModel.RegisterConnectivityListener();
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ViewModel.UnRegisterConnectivityListener();
        }
    }
}
