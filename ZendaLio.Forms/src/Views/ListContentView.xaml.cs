using Rg.Plugins.Popup.Contracts;
using ZendaLio.Forms.Controls;
using ZendaLio.Portable.Interfaces;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;


namespace ZendaLio.Forms.Views
{
    public partial class ListContentView : ContentView
    {
        public ListContentView()
        {
            InitializeComponent();
            PropertyChanged += ListContentView_PropertyChanged;
            ItemList.ItemTapped += ItemList_ItemTapped;
            ItemList.ItemAppearing += ItemList_ItemAppearing;
        }

        IListContentParentViewModel ViewModel => BindingContext as IListContentParentViewModel;

        /// <summary>
        /// A tapped row runs its own tapped command with itself as the parameter.
        /// </summary>
        void ItemList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var item = e.Item as ListItemViewModel;
            if (item?.HandleTappedCommand?.CanExecute(item) == true)
                item.HandleTappedCommand.Execute(item);
        }

        /// <summary>
        /// The last row coming into view asks for the next page.
        /// </summary>
        void ItemList_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            var items = ViewModel?.ItemsViewModel;
            if (items?.ItemViewModels == null || items.ItemViewModels.Count == 0)
                return;
            if (e.Item == items.ItemViewModels[items.ItemViewModels.Count - 1] && items.LoadMoreItemsCommand.CanExecute(null))
                items.LoadMoreItemsCommand.Execute(null);
        }

        /// <summary>
        /// OneWay: the view takes IsLastPage from its binding source, and the
        /// default of false keeps the more-items footer showing until set.
        /// </summary>
        public static readonly BindableProperty IsLastPageProperty = BindableProperty.Create("IsLastPage",
            typeof(bool), typeof(ListContentView), false, BindingMode.OneWay);
        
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
        /// Does nothing when the binding context is not a list's view model (a list or an RSS feed).
        /// </summary>
        public void Appearing()
        {
            ViewModel?.AppearingCommand?.Execute(null);
        }
    }
}
