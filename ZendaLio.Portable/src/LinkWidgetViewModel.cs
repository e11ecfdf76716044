/*
 * Holds the display state of a link widget and, when tapped with a non-empty URL string, navigates
 * to the app details screen carrying that URL. The command built in the constructor wraps the
 * private WidgetTapped method. The other properties only store values and raise change
 * notifications through SetProperty.
 */
using System.Windows.Input;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.ViewModels.Content;
using System.Threading.Tasks;
using ZendaLio.Portable.Models.Widgets;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.NavParams;

namespace ZendaLio.Portable
{
    public class LinkWidgetViewModel : WidgetViewModel
    {
        private readonly INavigationService _navigationService;
        private bool _previousItemIsLink;
        private string _featuredImage;
        private string _contentUrl;
        private int _contentId;

        public LinkWidgetViewModel(INavigationService navigationService, IChangeableCommandFactory commandFactory)
        {
            this._navigationService = navigationService;
            // The can-execute check uses "as string", so a non-string or empty parameter disables
            // the tap. The command's parameter, not ContentUrl, is the URL passed on.
            WidgetTappedCommand = commandFactory.Create((url) => this.WidgetTapped(url as string), (url) => !string.IsNullOrEmpty(url as string));
        }

        public ICommand WidgetTappedCommand { get; }

        public int ContentId
        {
            get { return _contentId; }
            set { SetProperty(ref _contentId, value); }
        }

        public string ContentUrl
        {
            get { return _contentUrl; }
            set { SetProperty(ref _contentUrl, value); }
        }

        /// <summary>Gets or sets the featured image.</summary>
        /// <value>The featured image.</value>

        public string FeaturedImage
        {
            get { return _featuredImage; }
            set { SetProperty(ref _featuredImage, value); }
        }

        public bool PreviousItemIsLink
        {
            get { return this._previousItemIsLink; }
            set { SetProperty(ref _previousItemIsLink, value); }
        }

        private Task WidgetTapped(string url)
        {
            // Only ContentUrl is set on the navigation parameters; ContentId and FeaturedImage are
            // not passed. The returned Task is the navigation itself, so the command can await its
            // completion.
            return this._navigationService.NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams
            {
                ContentUrl = url
            });
        }
    }
}
