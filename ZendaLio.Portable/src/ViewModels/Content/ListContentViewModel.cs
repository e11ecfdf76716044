/*
 * Presents a paged list of content items and keeps a growing collection of ListItemViewModel in
 * step with the server. Setting the inherited Content to a ListContent drives everything:
 * OnPropertyChanged copies display settings and paging URLs, maps the first page into Items, and
 * may request the next page straight away. Further pages come through LoadMoreItemsCommand, which
 * asks the API service for items at an offset equal to the current count. HandleMoreItems then
 * merges them using the shared paging state in _nextUrl, _previousUrl and _latestPageCount. Taps
 * set SelectedItem, which the same property handler turns into navigation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Content
{
    public class ListContentViewModel : ContentViewModel
    {
        private IChangeableCommand _loadMoreItemsCommand;
        private IChangeableCommand _itemTappedCommand;
        private IChangeableCommand _navigateToPostFormCommand;
        private IChangeableCommand _appearingCommand;

        private ObservableCollection<ListItemViewModel> _items = new ObservableCollection<ListItemViewModel>();
        private ListItemViewModel _selectedItem;

        private readonly INavigationService _navigationService;
        private readonly IInsightsService _insightsService;

        private bool _isLastPage;
        private readonly ITabApiService _apiService;
        private LayoutType _listLayout;
        private ListItemViewModel _listHeroItem;
        private bool _listHasHero;
        private DisplayDateType _displayDateType;
        private bool _displayIcons;
        private bool _displayGradients;
        private string _nextUrl;
        private string _previousUrl;
        private int _latestPageCount;
        private string _postButtonText;
        private string _postFormUrl;
        private ObservableCollection<LinkResource> _links = new ObservableCollection<LinkResource>();

        public ListContentViewModel(string contentUrl, INavigationService navigationService, ITabApiService apiService, IChangeableCommandFactory commandFactory, IInsightsService insightsService)
            : base(contentUrl)
        {
            // Subscribes to its own notifications, so state changes such as a new Content or a tap
            // are handled centrally in OnPropertyChanged.
            PropertyChanged += OnPropertyChanged;

            _insightsService = insightsService;

            // With no factory the command fields stay null, and the matching ICommand properties
            // return null.
            if(commandFactory != null)
            {
                // The command parameter is the item the list reports as loaded, and
                // CanLoadMoreItems permits execution only for the last one in Items.
                _loadMoreItemsCommand = commandFactory.Create(async item => await LoadMoreItems(), CanLoadMoreItems);

                // Only assigns SelectedItem; the navigation happens in OnPropertyChanged when that
                // property changes.
                _itemTappedCommand = commandFactory.Create(item => { SelectedItem = item as ListItemViewModel; }, o => true);

                _navigateToPostFormCommand = commandFactory.Create(async () => await NavigateToPostFormPage(), () => IsReachable);

                _appearingCommand = commandFactory.Create(Appearing);
            }
            _navigationService = navigationService;
            _apiService = apiService;
        }

        public ListItemViewModel LastItemTapped { get; set; }

        public ICommand ItemTappedCommand
        {
            get
            {
                return _itemTappedCommand;
            }
        }

        public ICommand LoadMoreItemsCommand
        {
            get
            {
                return _loadMoreItemsCommand;
            }
        }

        public ICommand NavigateToPostFormCommand
        {
            get
            {
                return _navigateToPostFormCommand;
            }
        }

        public ICommand AppearingCommand
        {
            get
            {
                return _appearingCommand;
            }
        }

        public ObservableCollection<ListItemViewModel> Items
        {
            get
            {
                return _items;
            }
            set
            {
                // Each assignment brings in a new collection, so the position flags are recomputed
                // over the whole list here rather than kept up incrementally.
                SetProperty(ref _items, value);

                if (_items != null && _items.Count > 0)
                {
                    // Set the hero item
                    if (ListHasHero)
                    {
                        ListHeroItem = _items.First();
                    }

                    // Set the item positions
                    for (int i = 0; i < _items.Count; i++)
                    {
                        // With three items, index 0 gets IsFirstItem and index 2 gets IsLastItem;
                        // a single item gets both.
                        _items[i].IsFirstItem = i == 0;
                        _items[i].IsLastItem = i == _items.Count - 1;
                    }
                }
            }
        }

        public ListItemViewModel SelectedItem
        {
            get { return _selectedItem; }
            set { this.SetProperty(ref _selectedItem, value); }
        }

        public ListItemViewModel ListHeroItem
        {
            get
            {
                // The getter derives the hero from Items and ListHasHero, so what it returns does
                // not depend on the value stored by the setter.
                if (_listHasHero && Items.Count > 0)
                {
                    return Items.FirstOrDefault();
                }

                return null;
            }
            set
            {
                this.SetProperty(ref _listHeroItem, value);
            }
        }

        public bool ListHasHero
        {
            get { return _listHasHero; }
            set { this.SetProperty(ref _listHasHero, value); }
        }

        public LayoutType ListLayout
        {
            get { return _listLayout; }
            set { this.SetProperty(ref _listLayout, value); }
        }

        #region Display Settings
        public DisplayDateType DisplayDateType
        {
            get
            {
                return _displayDateType;
            }
            set
            {
                SetProperty(ref _displayDateType, value);
            }
        }

        public bool DisplayIcons
        {
            get
            {
                return _displayIcons;
            }
            set
            {
                SetProperty(ref _displayIcons, value);
            }
        }

        public bool DisplayGradients
        {
            get
            {
                return _displayGradients;
            }
            set
            {
                SetProperty(ref _displayGradients, value);
            }
        }
        #endregion
        
        public bool IsLastPage
        {
            get
            {
                return _isLastPage;
            }
            set
            {
                SetProperty(ref _isLastPage, value);
            }
        }

        public string PostButtonText
        {
            get
            {
                return _postButtonText;
            }
            set
            {
                SetProperty(ref _postButtonText, value);
            }
        }

        public string PostFormUrl
        {
            get
            {
                return _postFormUrl;
            }
            set
            {
                SetProperty(ref _postFormUrl, value);
                // CanPublish depends on this value and has no setter of its own, so its change is
                // announced by hand here and in Links.
                OnPropertyChanged(nameof(CanPublish));
            }
        }

        public ObservableCollection<LinkResource> Links
        {
            get
            {
                return _links;
            }
            set
            {
                SetProperty(ref _links, value);
                OnPropertyChanged(nameof(CanPublish));
            }
        }

        public bool CanPublish
        {
            get
            {
                // True only when some link has Rel "create" and PostFormUrl is non-empty; a create
                // link without a form URL still yields false.
                if (Links != null)
                {
                    if (Links.Any(l => l.Rel == "create"))
                    {
                        return !String.IsNullOrEmpty(PostFormUrl);
                    }
                }
                return false;
            }
        }

        protected virtual void OnItemSelected()
        {
            // Image items open as a modal page and all other types navigate normally; both go to
            // the same details view with the item's ContentUrl.
            if (SelectedItem.ItemContentType == ContentType.Image)
            {
                _navigationService.PushModal(ViewKey.AppDetails, SelectedItem.ContentUrl);
            }
            else
            {
                _navigationService.NavigateTo(ViewKey.AppDetails, SelectedItem.ContentUrl);
            }
        }

        public void Appearing()
        {
            // Raising IsReachable again when the page shows makes OnPropertyChanged refresh
            // whether the post form command can run.
            OnPropertyChanged(nameof(IsReachable));
        }

        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Content) && Content is ListContent)
            {
                ListContent listContent = Content as ListContent;
                ListLayout = listContent.Layout;
                DisplayDateType = listContent.DisplayDateType;
                DisplayIcons = listContent.DisplayIcons;
                DisplayGradients = listContent.DisplayGradients;

                PostButtonText = listContent.PostButtonText;
                PostFormUrl = listContent.PostFormUrl;
                // When the new content has no links, the previous Links collection is kept.
                if (listContent.Links != null)
                {
                    Links = new ObservableCollection<LinkResource>(listContent.Links);
                }
                ListHasHero = listContent.DisplayHero;
                // Clears the stored hero before the new items are assigned; the Items setter
                // stores the first item again when ListHasHero is set.
                ListHeroItem = null;

                // A blank or whitespace NextUrl marks this as the last page, which blocks
                // CanLoadMoreItems.
                IsLastPage = string.IsNullOrWhiteSpace(listContent.NextUrl);

                _nextUrl = listContent.NextUrl;
                _previousUrl = listContent.PreviousUrl;

                // Mapping runs before Items is replaced, so MapContentToListItemViewModel gives
                // the hero layout to index 0 only if the previous collection was empty.
                var itemViewModels = listContent.Items.Select(MapContentToListItemViewModel).ToList();
                // Remembers how many items the latest page held, so HandleMoreItems can swap that
                // page out if the same page comes back.
                _latestPageCount = listContent.Items.Count;
                Items = new ObservableCollection<ListItemViewModel>(itemViewModels);

                // A gallery layout loads its second page right away, provided more pages exist and
                // no request is already running.
                if (listContent.Layout == LayoutType.Gallery && !_isLastPage && !IsBusy)
                {
                    LoadMoreItemsCommand.Execute(null);
                }
            }
            else if (e.PropertyName == nameof(SelectedItem) && SelectedItem != null)
            {
                OnItemSelected();
                // Clearing the selection lets the same item be tapped again; this second change
                // re-enters the handler but stops at the null check.
                SelectedItem = null;
            }
            else if (e.PropertyName == nameof(IsReachable))
            {
                _navigateToPostFormCommand.ChangeCanExecute();
            }
        }

        protected virtual bool CanLoadMoreItems(object loadedItem)
        {
            var item = (ListItemViewModel)loadedItem;

            // Example: with 20 items and idle paging, passing the item at index 19 returns true,
            // while passing any earlier item returns false.
            return 
                !IsBusy 
                && Items.Any() 
                && !_isLastPage 
                && item == Items[Items.Count - 1];
        }

        private async Task HandleMoreItems(Models.Content content)
        {
            try
            {
                if (content != null && content is ListContent)
                {
                    ListContent listContent = (ListContent)content;

                    ListContent contentOnScreen = (ListContent)CurrentContentViewModel.Content;

                    // An unchanged NextUrl means the response answers the same page request as the
                    // one already recorded.
                    bool newRequest = _nextUrl != listContent.NextUrl;

                    // if the items that are being displayed are not from the current refresh
                    // we need to display them
                    if (!newRequest
                        && CurrentContentViewModel.Content.TimeStamp.HasValue && content.TimeStamp.HasValue
                        && Math.Abs(CurrentContentViewModel.Content.TimeStamp.Value.ToUnixSeconds()
                        - content.TimeStamp.Value.ToUnixSeconds()) < 1
                        && contentOnScreen.Items.Any(li => listContent.Items.Any(x => x.Id == li.Id)) == true)
                    {
                        return;
                    }

                    var itemViewModels = listContent.Items.Select(MapContentToListItemViewModel);

                    // A matching PreviousUrl means the response replaces the latest page. Example:
                    // with 40 items and a latest page of 20, the last 20 are removed and the new
                    // items are appended after the first 20.
                    if (_previousUrl == listContent.PreviousUrl)
                    {
                        var itemsFromPageRequest = Items.Skip(Items.Count - _latestPageCount).Take(_latestPageCount);
                        Items = new ObservableCollection<ListItemViewModel>(Items.Except(itemsFromPageRequest).Concat(itemViewModels));
                    }
                    else
                    {
                        // A different PreviousUrl means a new page, so its items are appended
                        // after everything already shown.
                        Items = new ObservableCollection<ListItemViewModel>(Items.Concat(itemViewModels));
                    }

                    // Paging state is updated only after Items is rebuilt, so the replacement
                    // above still uses the previous page size.
                    _nextUrl = listContent.NextUrl;
                    _previousUrl = listContent.PreviousUrl;
                    _latestPageCount = listContent.Items.Count;
                    IsLastPage = string.IsNullOrWhiteSpace(listContent.NextUrl);
                }
            }
            catch (Exception ex)
            {
                // Errors while merging are reported, not rethrown, so the list keeps what it
                // showed before.
                await HandleError(ex);
            }
        }

        private async Task LoadMoreItems()
        {
            // Set before the request so that both CanLoadMoreItems and the gallery auto-load stay
            // blocked.
            IsBusy = true;

            // Non-gallery lists request 20 items per page.
            int count = 20;
            if (Content.ContentType == ContentType.List)
            {
                if (((ListContent)Content).Layout == LayoutType.Gallery)
                {
                    // Gallery pages are sized so the total becomes a multiple of three. Example:
                    // with 31 items, 31 % 3 is 1, so 29 are requested and the list reaches 60.
                    count = 30 - Items.Count % 3;
                    if (count == 0)
                    {
                        count = 30;
                    }
                }
            }
            
            // With a hero and an even count one more item is requested. Example: 20 items in a
            // non-gallery list means 21 are requested.
            if(ListHasHero && Items.Count % 2 == 0)
            {
                count++;
            }

            try
            {
                // The offset is the number of items already shown. IsBusy is cleared when the
                // request completes or fails, so CanLoadMoreItems stays false while a request is
                // in flight.
                _apiService.GetContent(ContentUrl, postId: 0, count: count, offset: Items.Count, bypassCache: false)
                           .Subscribe(
                               async content => await HandleMoreItems(content),
                               async ex => { IsBusy = false; await HandleError(ex); },
                               () => { IsBusy = false; });
            }
            catch (Exception e)
            {
                // Covers exceptions thrown while the request is being set up, before the
                // subscription's error handler can run.
                IsBusy = false;
                await HandleError(e);
            }
        }

        private async Task HandleError(Exception ex)
        {
            // Every failure path in this class ends here; the exception goes to the insights
            // service and is not rethrown.
            await _insightsService.Report(ex);
        }

        private async Task NavigateToPostFormPage()
        {
            // The button text goes along with the form URL to the post form view.
            await _navigationService.NavigateTo(ViewKey.PostForm, PostFormUrl, PostButtonText);
        }

        private ListItemViewModel MapContentToListItemViewModel(Models.Content content, int index)
        {
            var listContent = (ListContent)Content;

            var listLayout = listContent.Layout;

            // The index comes from the Select overload, so only the first item of a list that was
            // empty before the mapping gets the LargeMag hero layout.
            LayoutType itemLayout = index == 0 && ListHasHero && !Items.Any() ? LayoutType.LargeMag : listLayout;

            ListItemViewModel itemViewModel = new ListItemViewModel
            {
                AcknowledgementsEnable = content.AcknowledgementsEnabled,
                AcknowledgementsType = content.AcknowledgementsType,
                FeaturedImage = MapFeaturedImage(content.FeaturedImage, itemLayout),
                Title = content.Title,
                ItemContentType = content.ContentType,
                ContentUrl = content.ContentUrl,

                DisplayDateType = DisplayDateType,
                DisplayGradients = listContent.DisplayGradients,
                DisplayIcons = DisplayIcons,

                Layout = itemLayout
            };

            // Published and Modified choose the matching date of the content; any other setting
            // shows no date.
            switch (DisplayDateType)
            {
                case DisplayDateType.Published:
                    itemViewModel.DateDisplayed = content.PublishDate;
                    break;
                case DisplayDateType.Modified:
                    itemViewModel.DateDisplayed = content.ModifiedDate;
                    break;
                default:
                    itemViewModel.DateDisplayed = null;
                    break;
            }

            return itemViewModel;
        }

        private ImageViewModel MapFeaturedImage(Models.Image image, LayoutType itemLayout)
        {
            // An ImageViewModel is returned even for a null image; its Url is set only when an
            // image exists.
            var imageViewModel = new ImageViewModel(image);

            if (image != null)
            {
                imageViewModel.Url = image.GetSizedUrlForLayout(itemLayout);
            }

            return imageViewModel;
        }
    }
}
