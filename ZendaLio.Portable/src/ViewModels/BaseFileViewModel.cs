/*
 * Downloads one file from a URL given at navigation and writes it to a temporary local path. A PDF
 * is then shown inline, and any other type is offered for opening in another app. Init must run
 * first to set the URL, media type and local path; AppearingCommand then fetches the bytes through
 * the API service. Each change of FileBytes reaches the property-changed handler, which writes the
 * file and switches the display flags. CleanupCommand deletes the file's folder on leaving, a
 * later appearance writes it back from the bytes kept in memory, and ShowError masks the PDF and
 * downloading flags.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels
{
    using GeneralStrings = ZendaLio.Portable.Localisation.General;
    public class BaseFileViewModel : BaseViewModel, IBaseViewModel<FileNavParams>
    {
        private readonly IExternalFileService _externalFileService;
        private readonly IFileApiService _apiService;
        private readonly IFileWriter _fileWriter;
        private readonly IAnalyticsService _analyticsService;
        private readonly IViewModelFactory _viewModelFactory;

        private ErrorContentViewModel _errorContentViewModel;
        private Image _featuredImage;
        /// <summary>
        /// Kept in memory across visits so Appearing can write the file again after Cleanup deleted
        /// it; null means nothing has loaded yet, which IsDownloading reports.
        /// </summary>
        private byte[] _fileBytes;
        private string _fileName;
        private string _mediaType;
        private string _url;
        /// <summary>
        /// Set once in Init from FileName; every write, the existence check and the folder delete
        /// use this path.
        /// </summary>
        private string _localFilePath;
        private string _localFilePathToRender;
        private double _percentageDownloaded;
        private bool _showPdf;
        private bool _showDownloading;
        private bool _showError;

        public IChangeableAsyncCommand AppearingCommand { get; }
        public IChangeableAsyncCommand CleanupCommand { get; }
        public IChangeableAsyncCommand OpenExternallyCommand { get; }

        public BaseFileViewModel(IExternalFileService externalFileService, IFileApiService apiService,
            IDeviceInfoService deviceInfoService, IChangeableCommandFactory commandFactory,
            IFileWriter fileWriter, IAnalyticsService analyticsService, ILocalisationService localisationService,
            IViewModelFactory viewModelFactory)
        {
            _externalFileService = externalFileService;
            _apiService = apiService;
            _fileWriter = fileWriter;
            _analyticsService = analyticsService;
            _viewModelFactory = viewModelFactory;
            Device = deviceInfoService;

            // Subscribed before any command exists, so the first FileBytes assignment already
            // reaches the handler that writes the file.
            PropertyChanged += FileViewModel_PropertyChanged;

            AppearingCommand = commandFactory?.CreateAsync(Appearing);
            CleanupCommand = commandFactory?.CreateAsync(Cleanup);
            // Enabled only while the file exists on disk; writes and Cleanup call ChangeCanExecute
            // so the button follows the file.
            OpenExternallyCommand = commandFactory?.CreateAsync(OpenExternally, CanOpenExternally);

            // Retry is wired to AppearingCommand, so a retry follows the same path as the first
            // load; that path clears ShowError first.
            ErrorContentViewModel = _viewModelFactory?.CreateViewModel<ErrorContentViewModel, ErrorContentNavParams>(
                new ErrorContentNavParams
                {
                    ErrorTitle = localisationService?.Get(Localisation.File.NoFileFound),
                    ErrorMessage = localisationService?.Get(Localisation.File.NoFileFoundExplanatory),
                    RetryButtonText = localisationService?.Get(GeneralStrings.Retry),
                    RetryCommand = AppearingCommand
                });
        }

        /// <summary>
        /// True on Android once bytes are loaded and the type is not PDF, that is, when the file
        /// was written out but is not shown inline.
        /// </summary>
        public bool ShowCheckDownloadsFolder => !IsDownloading && !CanRenderInline && Device.GetOsName() == Constants.Android;

        public bool IsDownloading => FileBytes == null;
        /// <summary>
        /// Exact media type match only; any other type, including null before Init, is not rendered
        /// inline.
        /// </summary>
        private bool CanRenderInline => MediaType == "application/pdf";

        private async Task OpenExternally()
        {
            if (CanOpenExternally())
            {
                await _externalFileService.OpenLocalFileExternally(_localFilePath, MediaType);
            }
        }

        private bool CanOpenExternally()
        {
            // False when there is no file writer as well as when the file is missing, for example
            // before the download or after Cleanup.
            return _fileWriter?.Exists(_localFilePath) ?? false;
        }

        private void FileViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The FileBytes setter's SetProperty raises this only when the array reference
            // changes, since it compares with default equality.
            if (e.PropertyName == nameof(FileBytes))
            {
                if (FileBytes != null)
                {
                    // Written before the path is published for rendering and before the command is
                    // re-evaluated, because CanOpenExternally checks that this file exists.
                    _fileWriter.Write(_localFilePath, FileBytes);
                    OpenExternallyCommand.ChangeCanExecute();

                    if (CanRenderInline)
                    {
                        LocalFilePathToRender = _localFilePath;
                    }

                    // For a PDF the viewer replaces the downloading view; for other types the
                    // downloading view stays up, next to ShowCheckDownloadsFolder.
                    ShowDownloading = !CanRenderInline;
                    ShowPdf = CanRenderInline;
                }
                else
                {
                    // Null bytes return the view to the downloading state and clear the render
                    // path.
                    ShowDownloading = true;
                    ShowPdf = false;
                    LocalFilePathToRender = null;
                }
            }
        }

        private async Task Appearing()
        {
            try
            {
                // Cleared first so a retry from the error view starts clean; the setter also
                // raises ShowPdf and ShowDownloading.
                ShowError = false;

                if (string.IsNullOrWhiteSpace(Url))
                {
                    ShowError = true;
                    return;
                }

                // An earlier visit already loaded the bytes, so appearing again does not download
                // them a second time; it writes again the file that leaving removed.
                if (FileBytes != null)
                {
                    _fileWriter.Write(_localFilePath, FileBytes);
                    OpenExternallyCommand.ChangeCanExecute();
                    return;
                }

                var fileInCache = await _apiService.FileIsInCache(Url);
                // A cached file shows no downloading view; otherwise the downloading view shows
                // progress while the fetch runs.
                ShowDownloading = !fileInCache;

                // GetFile may emit more than once; Concat runs each emission's update in order and
                // ToTask completes with the last one, so the await returns only after the stream
                // ends, and an error in the stream lands in the catch.
                await _apiService
                    .GetFile(Url, new Progress<double>(progress =>
                    {
                        // Progress reports update the bar; the FileBytes setter then forces it to
                        // 100.
                        PercentageDownloaded = progress;
                    }), null)
                    .Select(fileBytes => UpdateFileFromBytes(fileBytes).ContinueWith(t => fileBytes))
                    .Concat()
                    .ToTask();

                // The stream ended without loading any bytes, for example because it emitted
                // nothing.
                if (FileBytes == null)
                {
                    ShowError = true;
                }
            }
            catch (Exception)
            {
                ShowError = true;
            }
        }

        private Task<byte[]> UpdateFileFromBytes(byte[] fileBytes)
        {
            // Lengths, not contents, decide whether to replace: cached 1200 bytes followed by
            // fresh 1200 bytes keeps the first array, while fresh 1500 bytes replaces it and
            // triggers another write. A null emission while nothing is loaded compares equal and
            // is ignored.
            if (fileBytes?.Length != FileBytes?.Length)
            {
                FileBytes = fileBytes;
            }
            return Task.FromResult(fileBytes);
        }

        private Task Cleanup()
        {
            // Removes the whole temporary folder of the unique path from Init; FileBytes stays in
            // memory so the next Appearing writes the file back.
            _fileWriter.DeleteParentDirectory(_localFilePath);
            OpenExternallyCommand.ChangeCanExecute();

            return Task.CompletedTask;
        }

        public byte[] FileBytes
        {
            get => _fileBytes;
            internal set
            {
                SetProperty(ref _fileBytes, value);
                // Set to 100 on every assignment, null included; the two flags below depend on
                // FileBytes, so they are raised here by hand.
                PercentageDownloaded = 100;
                OnPropertyChanged(nameof(IsDownloading));
                OnPropertyChanged(nameof(ShowCheckDownloadsFolder));
            }
        }

        public double PercentageDownloaded
        {
            get => _percentageDownloaded;
            private set => SetProperty(ref _percentageDownloaded, value);
        }

        public string Url { get => _url; set => SetProperty(ref _url, value); }
        public string FileName { get => _fileName; private set => SetProperty(ref _fileName, value); }
        public string MediaType
        {
            get => _mediaType;
            private set
            {
                SetProperty(ref _mediaType, value);
                // ShowCheckDownloadsFolder depends on the media type through CanRenderInline, so
                // it is raised by hand.
                OnPropertyChanged(nameof(ShowCheckDownloadsFolder));
            }
        }
        public Image FeaturedImage { get => _featuredImage; set => SetProperty(ref _featuredImage, value); }
        public string LocalFilePathToRender { get => _localFilePathToRender; private set => SetProperty(ref _localFilePathToRender, value); }
        /// <summary>
        /// ShowError overrides both flags in their getters, so changing ShowError raises change
        /// notices for ShowPdf and ShowDownloading.
        /// </summary>
        public bool ShowPdf { get => _showPdf && !ShowError; private set => SetProperty(ref _showPdf, value); }
        public bool ShowDownloading { get => _showDownloading && !ShowError; private set => SetProperty(ref _showDownloading, value); }
        public bool ShowError
        {
            get => _showError;
            private set
            {
                SetProperty(ref _showError, value);
                OnPropertyChanged(nameof(ShowPdf));
                OnPropertyChanged(nameof(ShowDownloading));
            }
        }
        public ErrorContentViewModel ErrorContentViewModel { get => _errorContentViewModel; private set => SetProperty(ref _errorContentViewModel, value); }

        public void Init(FileNavParams navigationParams)
        {
            var file = navigationParams?.File;
            if (file != null)
            {
                Url = file.Url;
                FileName = file.FileName;
                MediaType = file.MediaType;
                // The local path is set only when Init receives a file; without one, Url stays
                // unset and Appearing shows the error.
                _localFilePath = _externalFileService?.GenerateUniqueLocalPathForTemporaryFile(FileName);
            }
        }
    }
}
