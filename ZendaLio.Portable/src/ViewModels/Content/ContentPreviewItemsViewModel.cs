/*
 * Holds the shared state of a carousel of preview items and is extended by concrete subclasses.
 * Init copies the navigation parameters into fields and properties. The appearing command sets
 * IsLive, and the disappearing command stops background audio and clears it. Carousel auto-scroll
 * starts as the opposite of IsImageHero and is later changed through SetShouldAutoScrollCommand,
 * which only accepts a bool parameter.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using CommunityToolkit.Mvvm.ComponentModel;

namespace ZendaLio.Portable.ViewModels.Content
{
    public abstract partial class ContentPreviewItemsViewModel : BaseViewModel, IBaseViewModel<ContentPreviewItemsNavParams>
    {
        readonly IBackgroundAudioService _backgroundAudioService;
        protected readonly IChangeableCommandFactory _commandFactory;
        protected readonly ICacheContext _cacheContext;
        protected readonly IMainThreadService _mainThreadService;

        [ObservableProperty]
        IChangeableAsyncCommand _appearingCommand;

        [ObservableProperty]
        ICommand _disappearingCommand;

        [ObservableProperty]
        ICommand _setShouldAutoScrollCommand;

        [ObservableProperty]
        IChangeableAsyncCommand _navigateToContentCommand;

        [ObservableProperty]
        bool _shouldAutoScrollCarousel;

        [ObservableProperty]
        bool _disableScroll;

        /// <summary>
        /// Starts empty rather than null, so bindings can enumerate it before any items are added.
        /// </summary>
        [ObservableProperty]
        RangeObservableCollection<IContentPreviewItemViewModel> _itemViewModels = new RangeObservableCollection<IContentPreviewItemViewModel>();

        /// <summary>
        /// Index into ItemViewModels; starts at the first item.
        /// </summary>
        [ObservableProperty]
        int _selectedItemIndex = 0;

        [ObservableProperty]
        bool _isLive;

        /// <summary>
        /// Internal so other code in the assembly can read what Init stored.
        /// </summary>
        internal DisplayDateType _displayDateType;
        internal Models.Content _content;
        internal string _contentPreviewContentUrl;

        protected ContentPreviewItemsViewModel(IChangeableCommandFactory commandFactory, IBackgroundAudioService backgroundAudioService, ICacheContext cacheContext, IMainThreadService mainThreadService)
        {
            _commandFactory = commandFactory;
            _backgroundAudioService = backgroundAudioService;
            _cacheContext = cacheContext;
            _mainThreadService = mainThreadService;
            AppearingCommand = commandFactory.CreateAsync(OnAppearing);
            DisappearingCommand = commandFactory.Create(OnDisappearing);
            // The can-execute check admits only a bool parameter, which keeps the cast in the
            // execute action from failing; a null parameter is refused as well.
            SetShouldAutoScrollCommand = commandFactory.Create(x => SetShouldAutoScroll((bool)x), x => x is bool);
        }

        public void Init(ContentPreviewItemsNavParams navParams)
        {
            // A null argument leaves every field and property at its current value.
            if (null == navParams)
                return;

            _content = navParams.Content;
            _contentPreviewContentUrl = navParams.ContentPreviewContentUrl;
            _displayDateType = navParams.DisplayDateType;
            // An image hero carousel starts without auto-scroll; any other carousel starts with
            // it.
            ShouldAutoScrollCarousel = !navParams.IsImageHero;
            // The command comes from the caller, so this view model shares it instead of creating
            // its own.
            NavigateToContentCommand = navParams.NavigateToContentCommand;
        }

        /// <summary>
        /// Virtual so subclasses can add work on appearing; the base only marks the carousel live
        /// and completes at once.
        /// </summary>
        protected virtual Task OnAppearing()
        {
            IsLive = true;
            return Task.CompletedTask;
        }

        void OnDisappearing()
        {
            // Background audio is stopped each time the view disappears, before IsLive is cleared.
            _backgroundAudioService.Stop();
            IsLive = false;
        }

        void SetShouldAutoScroll(bool shouldAutoScroll)
        {
            ShouldAutoScrollCarousel = shouldAutoScroll;
        }
    }
}
