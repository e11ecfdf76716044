/*
 * Hosts an RSS list inside a content page. When Content is assigned an RssContent, a handler
 * subscribed to the instance's own PropertyChanged copies the layout, date, icon and hero flags
 * into bindable properties and asks the view model factory for an RssItemsViewModel. Appearing
 * then runs that items view model's load command, so items are fetched each time the page shows
 * rather than at construction. Content must be set before Appearing for anything to load, and
 * other content types leave the list properties at their defaults.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Factories;
using Newtonsoft.Json;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels
{
    // ******************************************************************

    /// <summary>
    /// View model for a content that displays lists.
    /// </summary>
    public class RssContentParentViewModel : ContentViewModel, IListContentParentViewModel
    {
        /// <summary>
        /// Both commands are created once in the constructor and exposed only as ICommand through
        /// the getters below.
        /// </summary>
        private IChangeableCommand _appearingCommand;
        private IChangeableCommand _disappearingCommand;

        /// <summary>
        /// Starts as an empty collection, so bindings see an empty list rather than null until
        /// Links is replaced.
        /// </summary>
        private ObservableCollection<LinkResource> _links = new ObservableCollection<LinkResource>();
        private DisplayDateType _displayDateType;
        private LayoutType _listLayout;
        private HeroType _heroType;
        private bool _listHasHero;
        private bool _displayIcons;

        /// <summary>
        /// Stays null until Content is assigned an RssContent, because only OnPropertyChanged
        /// creates it.
        /// </summary>
        private IListItemsViewModel<IListItemViewModel> _itemsViewModel;

        // ******************************************************************

        public RssContentParentViewModel(IMainThreadService mainThreadService,
                                         IViewModelFactory viewModelFactory,
                                         ITabApiService apiService,
                                         IChangeableCommandFactory commandFactory,
                                         IInsightsService insightsService,
                                         IAnalyticsService analyticsService,
                                         INavigationService navigationService,
                                         IAppBadgeIconSetter appBadgeIconSetter,
                                         ILocalisationService localisationService,
                                         ICacheContext cacheContext)
            : base(viewModelFactory,
                   apiService,
                   commandFactory,
                   insightsService,
                   analyticsService,
                   navigationService,
                   appBadgeIconSetter,
                   localisationService,
                   cacheContext)
        {
            // Listening to its own event lets the class react when the base class's Content
            // property is set, without overriding that property.
            PropertyChanged += OnPropertyChanged;
            _appearingCommand = commandFactory.Create(() => Appearing());
            _disappearingCommand = commandFactory.Create(() => Disappearing());
        }

        // ******************************************************************

        public async void Appearing()
        {
            // Raises a change notification for IsReachable each time the page appears, so bindings
            // re-read it.
            OnPropertyChanged("IsReachable");

            // Non-RSS content skips loading entirely.
            if (this.Content is RssContent)
            {
                // The pattern match fails while ItemsViewModel is still null, for example if
                // Appearing runs before Content is assigned, so nothing loads in that case.
                if (ItemsViewModel is RssItemsViewModel rssItemsViewModel)
                {
                    // Awaited inside an async void method, so the caller of Appearing does not
                    // wait for the load to finish.
                    await rssItemsViewModel.LoadItemsCommand.ExecuteAsync(null);
                }
            }
        }

        // ******************************************************************

        public ICommand AppearingCommand
        {
            get { return _appearingCommand; }
        }

        // ******************************************************************

        public ICommand DisappearingCommand
        {
            get { return _disappearingCommand; }
        }

        // ******************************************************************

        public bool ListHasHero
        {
            get { return _listHasHero; }
            set
            {
                SetProperty(ref _listHasHero, value);
            }
        }

        // ******************************************************************

        public IListItemsViewModel<IListItemViewModel> ItemsViewModel
        {
            get { return _itemsViewModel; }
            set
            {
                // Replacing the items view model raises a notification, so the list view rebinds
                // to the new instance.
                SetProperty(ref _itemsViewModel, value);
            }
        }

        // ******************************************************************

        public LayoutType ListLayout
        {
            get { return _listLayout; }
            set
            {
                SetProperty(ref _listLayout, value);
            }
        }

        // ******************************************************************

        public HeroType HeroType
        {
            get { return _heroType; }
            set
            {
                SetProperty(ref _heroType, value);
            }
        }

        // ******************************************************************

        public DisplayDateType DisplayDateType
        {
            get { return _displayDateType; }
            set
            {
                SetProperty(ref _displayDateType, value);
            }
        }

        // ******************************************************************

        public bool DisplayIcons
        {
            get { return _displayIcons; }
            set
            {
                SetProperty(ref _displayIcons, value);
            }
        }

        // ******************************************************************

        public ObservableCollection<LinkResource> Links
        {
            get { return _links; }
            set
            {
                SetProperty(ref _links, value);
            }
        }

        // ******************************************************************

        public bool CanPublish { get; }

        // ******************************************************************

        public bool IsPaging => false;

        // ******************************************************************

        /// <summary>
        /// Called when a property changes; sets up the list when the content is assigned.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        protected virtual void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The handler runs for every property change, including those it raises itself, so it
            // bails out early unless the content is RSS.
            var rssContent = this.Content as RssContent;
            if (rssContent == null)
            {
                return;
            }

            // Setting ListLayout and the other properties below re-enters this handler with their
            // own names. Those calls fail this name check and return, so the items view model is
            // built once per Content assignment.
            if (e.PropertyName == nameof(Content))
            {
                ListLayout = rssContent.Layout;
                DisplayDateType = rssContent.DisplayDateType;
                DisplayIcons = rssContent.DisplayIcons;
                ListHasHero = rssContent.DisplayHero;

                // Each Content assignment builds a fresh items view model from the new RssContent,
                // replacing any earlier one, and Appearing later drives its loading.
                ItemsViewModel = _viewModelFactory.CreateViewModel<RssItemsViewModel, RssItemsNavParams>(
                    new RssItemsNavParams { RssContent = rssContent });
            }
        }

        // ******************************************************************

        public void Disappearing()
        {
        }

        // ******************************************************************
    }

    // ******************************************************************
}
