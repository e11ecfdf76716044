using System.ComponentModel;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Shows one piece of content of the app: a list or an RSS feed, a page of widgets, an image, a
    /// video, an audio file, a file or a web page in its own view (over the view model of that kind
    /// of content, which the page makes once the content is loaded), a contact on the contact card,
    /// a post form, any other content in the unknown-content view, and the error view when it
    /// could not be loaded. The toolbar's search opens the search of the content's app, unless the
    /// content was opened from a search.
    /// </summary>
    public sealed class AppDetailsPage : BaseContentPage
    {
        readonly IViewModelFactory _viewModelFactory;
        readonly IChangeableCommandFactory _commandFactory;
        readonly ILocalisationService _localisationService;

        ContentView _contentHost;

        readonly ToolbarItem _search;

        public ContentViewModel ViewModel
        {
            get => BindingContext as ContentViewModel;
            set => BindingContext = value;
        }

        public AppDetailsPage(IViewModelFactory viewModelFactory, IChangeableCommandFactory commandFactory, ILocalisationService localisationService)
        {
            _viewModelFactory = viewModelFactory;
            _commandFactory = commandFactory;
            _localisationService = localisationService;

            Build();

            this.Bind(TitleProperty, nameof(ContentViewModel.Title));
            _search = new ToolbarItem { Text = localisationService.Get(ZendaLio.Portable.Localisation.General.Search) };
        }

        /// <summary>
        /// The page for the content at the URL, bound to its own view model from the start, with the
        /// comment that a link names first.
        /// </summary>
        public AppDetailsPage(IViewModelFactory viewModelFactory, IChangeableCommandFactory commandFactory, ILocalisationService localisationService, string contentUrl, SocialComment socialComment = null) : this(viewModelFactory, commandFactory, localisationService)
        {
            ViewModel = viewModelFactory.CreateViewModel<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams { ContentUrl = contentUrl, SocialComment = socialComment });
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
            (_contentHost.Content as FileContentView)?.Appearing();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            HandleAppearing();
        }

        /// <summary>
        /// A file shown here is removed from the device on leaving.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            (_contentHost.Content as FileContentView)?.Disappearing();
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

            ToolbarItems.Remove(_search);
            if (_watchedViewModel?.HideSearch == false)
            {
                _search.Command = _watchedViewModel.NavigateToSearchCommand;
                ToolbarItems.Add(_search);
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
                viewModel.CurrentContentViewModel.SocialViewModel = viewModel.SocialViewModel;
            }

            ShowContent();
        }

        static System.Type ContentViewModelTypeFor(ContentType contentType)
        {
            switch (contentType)
            {
                case ContentType.List:
                    return typeof(ListContentParentViewModel);
                case ContentType.Page:
                    return typeof(PageContentViewModel);
                case ContentType.Image:
                    return typeof(ImageContentViewModel);
                case ContentType.Video:
                    return typeof(VideoContentViewModel);
                case ContentType.Audio:
                    return typeof(AudioContentViewModel);
                case ContentType.File:
                    return typeof(FileContentViewModel);
                case ContentType.Web:
                    return typeof(WebContentViewModel);
                case ContentType.Rss:
                    return typeof(RssContentParentViewModel);
                default:
                    return null;
            }
        }

        void ShowContent()
        {
            var contentViewModel = ViewModel?.CurrentContentViewModel ?? ViewModel;

            switch (contentViewModel)
            {
                case IListContentParentViewModel listContentViewModel:
                    var listContentView = new ListContentView { BindingContext = listContentViewModel };
                    _contentHost.Content = listContentView;
                    listContentView.Appearing();
                    break;
                case PageContentViewModel pageContentViewModel:
                    // The page's view stays while the page is shown, and loads again.
                    if (_contentHost.Content?.BindingContext != pageContentViewModel)
                    {
                        _contentHost.Content = new PageContentView { BindingContext = pageContentViewModel };
                    }
                    ((PageContentView)_contentHost.Content).Appearing();
                    break;
                case ImageContentViewModel imageContentViewModel:
                    _contentHost.Content = new ImageContentView { BindingContext = imageContentViewModel };
                    break;
                case VideoContentViewModel videoContentViewModel:
                    _contentHost.Content = new VideoContentView { BindingContext = videoContentViewModel.Video };
                    break;
                case AudioContentViewModel audioContentViewModel:
                    _contentHost.Content = new AudioContentView { BindingContext = audioContentViewModel.AudioFile };
                    break;
                case FileContentViewModel fileContentViewModel:
                    ShowFile(((FileContent)fileContentViewModel.Content).File);
                    break;
                case WebContentViewModel webContentViewModel:
                    ShowWeb(webContentViewModel);
                    break;
                case null:
                    _contentHost.Content = null;
                    break;
                default:
                    if (contentViewModel.Content is ContactContent contactContent)
                    {
                        _contentHost.Content = new ContactContentView(_commandFactory) { BindingContext = ContactFor(contactContent) };
                    }
                    else if (contentViewModel.Content is FormContent formContent)
                    {
                        ShowForm(formContent);
                    }
                    else if (contentViewModel.Content != null)
                    {
                        _contentHost.Content = new UnknownContentView { BindingContext = contentViewModel };
                    }
                    break;
            }
        }

        /// <summary>
        /// The file's view, downloading it; a file already shown stays as it is.
        /// </summary>
        void ShowFile(File file)
        {
            if ((_contentHost.Content?.BindingContext as BaseFileViewModel)?.Url == file?.Url)
            {
                return;
            }

            var fileContentView = new FileContentView(_localisationService)
            {
                BindingContext = _viewModelFactory.CreateViewModel<ContentFileViewModel, FileNavParams>(new FileNavParams { File = file })
            };
            _contentHost.Content = fileContentView;
            fileContentView.Appearing();
        }

        /// <summary>
        /// The form's view over a post form view model of its own; a form already shown stays as it
        /// is.
        /// </summary>
        void ShowForm(FormContent content)
        {
            if (_contentHost.Content is PostFormView)
            {
                return;
            }

            var formView = new PostFormView
            {
                BindingContext = _viewModelFactory.CreateViewModel<PostFormViewModel, PostFormNavParams>(new PostFormNavParams { Url = ViewModel.ContentUrl, Title = content.Title })
            };
            _contentHost.Content = formView;
            formView.Appearing();
        }

        /// <summary>
        /// The web page in the embedded view, whose close link goes back, or at the menu's own page
        /// leaves the message that the page is closed; a page that asks for the browser opens there.
        /// </summary>
        void ShowWeb(WebContentViewModel viewModel)
        {
            // The page shown stays as it is when its content is loaded again.
            if (_contentHost.Content is EmbeddedWebView shown && shown.BindingContext == viewModel && (shown.Source as UrlWebViewSource)?.Url == viewModel.WebUrl)
            {
                return;
            }

            var webView = new EmbeddedWebView { BindingContext = viewModel, Source = viewModel.WebUrl };
            webView.OnExit += async (sender, reset) =>
            {
                if (Navigation.NavigationStack.Count > 1)
                {
                    await Navigation.PopAsync();
                }
                else
                {
                    _contentHost.Content = new Label { Text = viewModel.WebClosedMessage, Margin = Styles.GeneralPadding };
                }
            };
            _contentHost.Content = webView;

            if (!viewModel.OpenInternalWebView)
            {
                viewModel.OpenWebBrowser.Execute(null);
            }
        }

        /// <summary>
        /// The contact card's data, from a contact content.
        /// </summary>
        ContactDataViewModel ContactFor(ContactContent content)
        {
            var contact = _viewModelFactory.CreateViewModel<ContactDataViewModel>();
            contact.DisplayName = content.Title;
            contact.Subtitle = content.Subtitle;
            contact.Telephone = content.Telephone;
            contact.Mobile = content.Mobile;
            contact.Email = content.Email;
            contact.WebSite = content.WebSite;
            contact.Address1 = content.Address1;
            contact.Address2 = content.Address2;
            contact.TownCity = content.TownCity;
            contact.StateCounty = content.StateCounty;
            contact.Country = content.Country;
            contact.PostalCode = content.PostalCode;
            contact.Location = content.Location;
            contact.FeaturedImage = _viewModelFactory.CreateViewModel<ImageViewModel, ImageNavParams>(new ImageNavParams { Image = content.FeaturedImage, File = content.FeaturedImage });
            contact.IsActive = true;
            return contact;
        }
    }
}
