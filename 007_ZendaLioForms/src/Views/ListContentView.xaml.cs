using Rg.Plugins.Popup.Contracts;
using ZendaLio.Forms.Controls;
using ZendaLio.Forms.ExtensionMethods;
using ZendaLio.Forms.Facades;
using ZendaLio.Portable.ExtensionMethods;
using ZendaLio.Portable.Interfaces;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.ListModels;
using ZendaLio.Portable.Models.Social;
using ZendaLio.Portable.Navigation;
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.ViewModels.Popups;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;


namespace ZendaLio.Forms.Views
{
    public partial class ListContentView : ContentView
    {
        /// <summary>
        /// OneWayToSource: the view only pushes IsLastPage out to its binding source, and the
        /// default of false keeps the more-items footer showing until set.
        /// </summary>
        public static readonly BindableProperty IsLastPageProperty = BindableProperty.Create("IsLastPage",
            typeof(bool), typeof(ListContentView), false, BindingMode.OneWayToSource);
        
        private void ListContentView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "IsLastPage")
            {
                var isLastPage = (bool)GetValue(IsLastPageProperty);
                ItemList.ShowMoreItemsFooter(!isLastPage);
            }

            // Toggling visibility off and on forces the list to re-measure its rows after a size
            // change; without it, uneven-height cells can keep the layout from the old size.
            if(e.PropertyName == nameof(Width) || e.PropertyName == nameof(Height))
            {
                ItemList.IsVisible = false;
                ItemList.IsVisible = true;
            }
        }

        /// <summary>
        /// Does nothing when the binding context is not a ListContentViewModel.
        /// </summary>
        public void Appearing()
        {
            (BindingContext as ListContentViewModel)?.AppearingCommand?.Execute(null);
        }
    }
}
