using System.ComponentModel;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Shows one piece of content of the app: a list, a video or a web page in its own view (over
    /// the view model of that kind of content, which the page makes once the content is loaded),
    /// any other content in the unknown-content view, and the error view when it could not be
    /// loaded.
    /// </summary>
    public sealed class AppDetailsPage : BaseContentPage
    {
        readonly IViewModelFactory _viewModelFactory;

        ContentView _contentHost;

        public ContentViewModel ViewModel
        {
            get => BindingContext as ContentViewModel;
            set => BindingContext = value;
        }

        public AppDetailsPage(IViewModelFactory viewModelFactory)
        {
            _viewModelFactory = viewModelFactory;

            Build();

            this.Bind(TitleProperty, nameof(ContentViewModel.Title));
        }

        /// <summary>
        /// The page for the content at the URL, bound to its own view model from the start.
        /// </summary>
        public AppDetailsPage(IViewModelFactory viewModelFactory, string contentUrl) : this(viewModelFactory)
        {
            ViewModel = viewModelFactory.CreateViewModel<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams { ContentUrl = contentUrl });
        }

        void Build() => Content = new StackLayout
        {
            Spacing = 0,
            Children =
            {
                new OfflineBannerView(),
                new ActivityIndicator()
                    .Bind(ActivityIndicator.IsRunningProperty, nameof(ContentViewModel.IsBusy))
                    .Bind(IsVisibleProperty, nameof(ContentViewModel.IsBusy)),
                new ErrorContentView()
                    .Bind(BindingContextProperty, nameof(ContentViewModel.ErrorContentViewModel))
                    .Bind<ErrorContentView, object, bool>(IsVisibleProperty, ".", convert: error => error != null),
                new ContentView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                }.Assign(out _contentHost)
            }
        };

        /// <summary>
        /// Loads the content again, when the page appears and when the app comes back to it.
        /// </summary>
        public void HandleAppearing()
        {
            ViewModel?.LoadContentCommand?.Execute(null);
            ViewModel?.GetNotificationCountCommand?.Execute(null);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            HandleAppearing();
        }

        ContentViewModel _watchedViewModel;

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (_watchedViewModel != null)
            {
                _watchedViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }

            _watchedViewModel = ViewModel;

            if (_watchedViewModel != null)
            {
                _watchedViewModel.PropertyChanged += ViewModel_PropertyChanged;
            }

            HandleContentLoaded();
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ContentViewModel.Content))
            {
                Device.BeginInvokeOnMainThread(HandleContentLoaded);
            }
        }

        /// <summary>
        /// Hands the loaded content to the view model of its kind (made once, and again when the
        /// kind changes), which the view model of the page then shows as its current one.
        /// </summary>
        void HandleContentLoaded()
        {
            var viewModel = ViewModel;
            var content = viewModel?.Content;

            if (content == null)
            {
                ShowContent();
                return;
            }

            var contentViewModelType = ContentViewModelTypeFor(content.ContentType);

            if (contentViewModelType == null)
            {
                viewModel.CurrentContentViewModel = viewModel;
            }
            else
            {
                if (viewModel.CurrentContentViewModel?.GetType() != contentViewModelType)
                {
                    viewModel.CurrentContentViewModel = (ContentViewModel)_viewModelFactory.CreateViewModel(contentViewModelType, new ContentNavParams
                    {
                        ContentUrl = viewModel.ContentUrl,
                        ItemContentType = content.ContentType
                    });
                }

                viewModel.CurrentContentViewModel.Content = content;
            }

            ShowContent();
        }

        static System.Type ContentViewModelTypeFor(ContentType contentType)
        {
            switch (contentType)
            {
                case ContentType.List:
                    return typeof(ListContentParentViewModel);
                case ContentType.Video:
                    return typeof(VideoContentViewModel);
                case ContentType.Web:
                    return typeof(WebContentViewModel);
                default:
                    return null;
            }
        }

        void ShowContent()
        {
            var contentViewModel = ViewModel?.CurrentContentViewModel ?? ViewModel;

            switch (contentViewModel)
            {
                case ListContentParentViewModel listContentViewModel:
                    var listContentView = new ListContentView { BindingContext = listContentViewModel };
                    _contentHost.Content = listContentView;
                    listContentView.Appearing();
                    break;
                case VideoContentViewModel videoContentViewModel:
                    _contentHost.Content = new VideoContentView { BindingContext = videoContentViewModel.Video };
                    break;
                case WebContentViewModel webContentViewModel:
                    _contentHost.Content = new EmbeddedWebView { Source = webContentViewModel.WebUrl };
                    break;
                case null:
                    _contentHost.Content = null;
                    break;
                default:
                    if (contentViewModel.Content != null)
                    {
                        _contentHost.Content = new UnknownContentView { BindingContext = contentViewModel };
                    }
                    break;
            }
        }
    }
}
