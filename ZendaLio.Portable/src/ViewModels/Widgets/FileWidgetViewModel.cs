/*
 * Represents one file widget: it holds the file and its featured image and turns a tap into
 * navigation to the app details screen for ContentUrl.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.ViewModels.Content;
using File = ZendaLio.Portable.Models.File;
using Image = ZendaLio.Portable.Models.Image;
using NavParams = ZendaLio.Portable.NavParams;
using Services = ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Widgets
{
    public class FileWidgetViewModel : WidgetViewModel
    {
        private readonly Services.INavigationService _navigationService;
        private Image _featuredImage;
        private File _file;

        public FileWidgetViewModel(IChangeableCommandFactory commandFactory,
            Services.INavigationService navigationService)
        {
            _navigationService = navigationService;

            WidgetTappedCommand = commandFactory.CreateAsync(WidgetTapped);
        }

        public File File
        {
            get => _file;
            set => SetProperty(ref _file, value);
        }

        public Image FeaturedImage
        {
            get => _featuredImage;
            set => SetProperty(ref _featuredImage, value);
        }

        public ICommand WidgetTappedCommand { get; }
        /// <summary>
        /// ContentUrl raises no change notification; it is read only when the tap happens, so the
        /// value set last before the tap is the one sent.
        /// </summary>
        public string ContentUrl { get; set; }


        /// <summary>
        /// Builds new navigation parameters on each tap, so every tap carries the current
        /// ContentUrl, which may be null.
        /// </summary>
        private Task WidgetTapped() => _navigationService.NavigateTo<AppDetailsViewModel, NavParams::AppDetailsNavParams>(
            new NavParams::AppDetailsNavParams {ContentUrl = this.ContentUrl});
    }
}
