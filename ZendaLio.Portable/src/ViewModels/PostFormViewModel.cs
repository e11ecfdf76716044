/*
 * Loads a form from a URL, builds one element view model per form element, links the elements'
 * conditional rules, and posts the collected values while showing upload progress. Init must run
 * first, since it sets PostFormUrl, which Appearing fetches; PostForm reads the FormContent that
 * Appearing sets. PostForm builds _formModel and _expectedFileSize, and the progress handler and
 * OnPropertyChanged share them to turn file progress into status text. Each load or post failure
 * offers a retry alert, and every way out goes through FormExited, which picks where navigation
 * goes next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.FormElements;
using ZendaLio.Portable.Models.FormElements.Common;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.FormElements;
using Flurl;
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.ViewModels
{
    using GeneralStrings = ZendaLio.Portable.Localisation.General;
    using File = ZendaLio.Portable.Localisation.File;
    public sealed class PostFormViewModel : BrandedViewModel, IBaseViewModel<PostFormNavParams>
    {
        private readonly IChangeableCommandFactory _commandFactory;
        private readonly INavigationService _navigationService;
        private readonly ITabApiService _tabApiService;
        private readonly IAlertService _alertService;
        private readonly ILocalisationService _localisationService;
        private readonly IViewModelFactory _viewModelFactory;

        /// <summary>
        /// Holds the URL as stored by the PostFormUrl setter, so a tab URL already carries the
        /// token parameter.
        /// </summary>
        private string _postFormUrl;
        private FormContent _formContent;
        private double _percentageUploaded;
        private bool _hasFiles;
        private bool _showSpinner;
        private bool _showFileUpload;
        /// <summary>
        /// Null until PostForm builds it, and reset to null at the start of each post, so progress
        /// and status text never read an earlier post's files.
        /// </summary>
        private FormModel _formModel;
        private string _uploadStatusTitle;
        private string _uploadStatusDescription;
        private bool _isError;
        /// <summary>
        /// Total byte size of the post's files; ProgressUpdated divides the uploaded bytes by it.
        /// </summary>
        private long _expectedFileSize = 0;

        private string _submitButtonText = string.Empty;
        public IList<IFormElementViewModel<IFormElementModel>> ViewModels { get; set; } = new List<IFormElementViewModel<IFormElementModel>>();

        public PostFormViewModel(
            IChangeableCommandFactory commandFactory, 
            INavigationService navigationService,
            ITabApiService tabApiService,
            IAlertService alertService,
            ILocalisationService localisationService,
	        IDeviceThemeService deviceThemeService,
            IWorkspaceNameResolver workspaceNameResolver,
            ICacheContext cacheContext,
            IViewModelFactory viewModelFactory)
            : base(tabApiService, cacheContext, deviceThemeService, workspaceNameResolver)
        {
            _localisationService = localisationService;
            _viewModelFactory = viewModelFactory;
            _alertService = alertService;
            _commandFactory = commandFactory;
            _navigationService = navigationService;
            // Sets the inherited cache context field, which the PostFormUrl setter reads the token
            // from.
            _cacheContext = cacheContext;
            _tabApiService = tabApiService;
            ValidateFormFilesCommand = _commandFactory.Create(ValidateFormFiles);
            PostFormCommand = _commandFactory.CreateAsync(PostForm);
            AppearingCommand = commandFactory.CreateAsync(Appearing);
            // The command parameter is unboxed as bool? and its value becomes the success flag;
            // the command can always execute.
            FormExitedCommand = commandFactory.CreateAsync(value => FormExited((value as bool?).Value), value => true);
        }

        private void ProgressUpdated()
        {
            // Sums the uploaded bytes of every file in the current form model, giving 0 when there
            // are no files.
            var all = _formModel.GetFiles()?.Sum(x => x.UploadedBytes) ?? 0;
            // When every file is fully uploaded, the sum equals the expected size and the result
            // is 100.
            PercentageUploaded = all / _expectedFileSize * 100;
        }

        /// <summary>
        /// The value from the event is ignored; the percentage is recomputed from all files'
        /// totals, so one handler serves every file.
        /// </summary>
        private void OnProgressChanged(object sender, double d)
        {
            ProgressUpdated();
        }

        public void Init(PostFormNavParams navParams)
        {
            // The content URL supplies the app guid and content id that identify this form's
            // content.
            var contentUrl = navParams.GetContentUrl();
            
            ContentGuid = contentUrl.AppGuid;
            ContentId = contentUrl.ContentId;
            // Goes through the PostFormUrl setter, which may add the token parameter.
            PostFormUrl = navParams.Url;
            Title = navParams.Title;
            // Only a first value; Appearing replaces it with the loaded form's own button text.
            SubmitButtonText = navParams.SubmitButtonText;
        }

        public ICommand ValidateFormFilesCommand { get; }
        public IAsyncCommand PostFormCommand { get; }
        public IChangeableAsyncCommand AppearingCommand { get; }
        public IChangeableAsyncCommand FormExitedCommand { get; }

        public string SubmitButtonText
        {
            get => _submitButtonText;
            set => SetProperty(ref _submitButtonText, value);
        }

        public double PercentageUploaded
        {
            get => _percentageUploaded;
            set
            {
                // Unlike the other properties, this one raises a change on every set, even with
                // the same value, so the upload status text is refreshed on each progress event.
                _percentageUploaded = value;
                OnPropertyChanged();
            }
        }

        public bool HasFiles
        {
            get => _hasFiles;
            set => SetProperty(ref _hasFiles, value);
        }

        public bool ShowSpinner
        {
            get => _showSpinner;
            set => SetProperty(ref _showSpinner, value);
        }

        public bool ShowFileUpload
        {
            get => _showFileUpload;
            set => SetProperty(ref _showFileUpload, value);
        }

        public string UploadStatusTitle
        {
            get => _uploadStatusTitle;
            set => SetProperty(ref _uploadStatusTitle, value);
        }

        public string UploadStatusDescription
        {
            get => _uploadStatusDescription;
            set => SetProperty(ref _uploadStatusDescription, value);
        }

        public int? ContentId { get; private set; }
        public Guid ContentGuid { get; private set; }

        public string PostFormUrl
        {
            get => _postFormUrl;
            set
            {
                var actualValue = value;
                // Only a non-empty value that parses as a tab URL gets the token; any other value
                // is stored as given. The Uri constructor throws on a string it can't parse as a
                // URI.
                if (!string.IsNullOrEmpty(value) && new Uri(value).IsTabUrl())
                {
                    var url = new Url(value);
                    // Sets the token query parameter to the token held in the in-memory cache.
                    url.SetQueryParam("token", _cacheContext.InMemoryCache.Get("Token"));

                    actualValue = url;
                }

                SetProperty(ref _postFormUrl, actualValue);
            }
        }

        public FormContent FormContent
        {
            get => _formContent;
            set => SetProperty(ref _formContent, value);
        }

        public bool IsError
        {
            get => _isError;
            set => SetProperty(ref _isError, value);
        }

        private async Task PostForm()
        {
            try
            {
                // Cleared first so that an early return or failure leaves no earlier form model
                // behind.
                _formModel = null;

                var elements = new List<IFormElementModel>();
                foreach (var viewModel in ViewModels)
                {
                    // An element whose model can't be read is logged and left out, so one faulty
                    // element doesn't stop the others from being collected.
                    try
                    {
                        // Elements that don't take part in the post add nothing, though they are
                        // still validated below.
                        if (!viewModel.ShouldParticipateInPost) continue;

                        var model = viewModel?.GetModel();
                        if (model != null)
                            elements.Add(model);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }

                // Every element is validated, not only the participating ones; All stops at the
                // first failure, so later elements aren't validated in that pass.
                if (!ViewModels.All(x => x.Validate()))
                {
                    IsBusy = false;
                    return;
                }

                // Submission URL, version and type come from the loaded content, so this throws if
                // Appearing has not set FormContent, and the catch below then exits with failure.
                _formModel = new FormModel
                {
                    Elements = elements,
                    PostFormUrl = FormContent.FormSubmissionUrl,
                    Version = FormContent.Version,
                    FormType = FormContent.Type,
                };

                // _formModel is already set, so this change makes OnPropertyChanged compute
                // HasFiles and the status text for this post's files before IsBusy turns on.
                PercentageUploaded = 0.0;
                IsBusy = true;

                _expectedFileSize = _formModel.GetFileSize();

                // Materialised once so that the same progress objects that get the handler also
                // lose it after the last attempt.
                var trackedProgress = _formModel.GetFiles()?
                    .Select(x => x.UploadProgress)
                    .ToList();

                if (trackedProgress != null)
                {
                    for (var index = 0; index < trackedProgress.Count; index++)
                    {
                        trackedProgress[index].ProgressChanged += OnProgressChanged;
                    }
                }

                // Each pass is one attempt; TryAgain on failure repeats the post with the same
                // model and handlers, and any other outcome drops out through the break.
                do
                {
                    IsError = false;
                    IsBusy = true;

                    var result = await _tabApiService.PostForm(_formModel);

                    IsBusy = false;

                    // An unsuccessful result sets IsError and asks whether to retry; choosing
                    // Cancel leaves the user on the form with IsError still set.
                    if (!result.Succeeded)
                    {
                        IsError = true;
                        var message = await _alertService.DisplayTwoActionAlert(
                            _localisationService.Get(GeneralStrings.UnexpectedError),
                            $"{_localisationService.Get(GeneralStrings.TryAgain)}?",
                            _localisationService.Get(GeneralStrings.Cancel),
                            _localisationService.Get(GeneralStrings.TryAgain));

                        // Compares the chosen button's text with the localised TryAgain label, so
                        // both must come from the same localisation call.
                        if (message == _localisationService.Get(GeneralStrings.TryAgain)) continue;

                        IsBusy = false;
                    }
                    else if (result.Succeeded && result.ResponseMessage != null)
                    {
                        IsBusy = false;
                        // A success with a message leaves the form and shows the server's title
                        // and body at the same time, waiting for both.
                        await Task.WhenAll(FormExited(true), _alertService.DisplayDismissiveAlert(result.ResponseMessage.Title, result.ResponseMessage.Body, _localisationService.Get(GeneralStrings.Ok)));
                    }
                    else
                    {
                        await FormExited(true);
                    }

                    // The handlers are removed after the final attempt so later progress events no
                    // longer update this view.
                    if (trackedProgress != null)
                    {
                        for (var index = 0; index < trackedProgress.Count; index++)
                        {
                            trackedProgress[index].ProgressChanged -= OnProgressChanged;
                        }
                    }

                    trackedProgress = null;

                    break;
                } while (true);
            }
            catch
            {
                // Any exception, including one from an alert or navigation, marks the error and
                // sends navigation to the start page.
                IsError = true;
                await FormExited(false);
            }
            finally
            {
                // Clears the busy state on every path out, including the early return after failed
                // validation.
                IsBusy = false;
            }
        }

        private async Task Appearing()
        {
            try
            {
                // The `as` cast gives null if the content is not a form, and the next line then
                // throws into the retry alert. The elements' view models are made before the form
                // is set, as its view shows them.
                var formContent = await _tabApiService.GetContent(new GetContentRequest { ContentUrl = PostFormUrl }) as FormContent;
                // Elements of a kind the form can't show give null and are dropped, so ViewModels
                // may hold fewer entries than the form has elements.
                ViewModels = formContent.Elements.Select(ElementViewModel).Where(x => x != null).ToList();
                // Needs the new ViewModels list, since conditions are bound by looking up element
                // ids in it.
                ApplyRules();
                FormContent = formContent;

                // Replaces the button text that Init took from the navigation parameters.
                SubmitButtonText = FormContent.SubmitButtonText;
            }
            catch
            {
                var message = await _alertService.DisplayTwoActionAlert(
                    _localisationService.Get(GeneralStrings.UnexpectedError),
                    $"{_localisationService.Get(GeneralStrings.TryAgain)}?",
                    _localisationService.Get(GeneralStrings.Cancel),
                    _localisationService.Get(GeneralStrings.TryAgain));

                // A retry calls Appearing again, so repeated failures nest one call inside another
                // until the user cancels or a load succeeds.
                if (message == _localisationService.Get(GeneralStrings.TryAgain))
                {
                    await Appearing();
                }
                else
                {
                    // Cancelling a failed load counts as failure, which navigates to the start
                    // page.
                    await FormExited(false);
                }
            }
            finally
            {
                PostFormCommand?.CanExecute(false);
            }
        }

        /// <summary>
        /// The view model of a form element, holding its value under the element's validations;
        /// an element of a kind that the form can't show gets none.
        /// </summary>
        private IFormElementViewModel<IFormElementModel> ElementViewModel(FormElement element)
        {
            // Null when the element has no validation list; that null is passed on as it is,
            // except to the dropdown.
            var validations = element.ValidationList?.ToList();
            BaseViewModel viewModel;
            switch (element)
            {
                case TextEntryElement _:
                    viewModel = _viewModelFactory.CreateViewModel<IconEntryViewModel, IconEditorNavParams>(new IconEditorNavParams { TextValue = ValidatableObject<string>.FromValidation(validations) });
                    break;
                case TextAreaElement _:
                    viewModel = _viewModelFactory.CreateViewModel<IconEditorViewModel, IconEditorNavParams>(new IconEditorNavParams { TextValue = ValidatableObject<string>.FromValidation(validations) });
                    break;
                case CheckboxElement _:
                    viewModel = _viewModelFactory.CreateViewModel<CheckboxViewModel, CheckboxNavParams>(new CheckboxNavParams { CheckedValue = ValidatableObject<bool?>.FromValidation(validations) });
                    ((CheckboxViewModel)viewModel).Placeholder = element.Placeholder;
                    break;
                case PhotoElement photos:
                    viewModel = _viewModelFactory.CreateViewModel<ImageSelectionElementViewModel, ImageSelectionElementNavParams>(new ImageSelectionElementNavParams
                    {
                        SelectedItems = ValidatableObject<RangeObservableCollection<IMediaPickerResult>>.FromValidation(validations)
                    });
                    ((ImageSelectionElementViewModel)viewModel).Caption = photos.Caption;
                    break;
                case VideoElement videos:
                    viewModel = _viewModelFactory.CreateViewModel<VideoSelectionElementViewModel, VideoSelectionElementNavParams>(new VideoSelectionElementNavParams
                    {
                        SelectedItems = ValidatableObject<RangeObservableCollection<IMediaPickerResult>>.FromValidation(validations)
                    });
                    ((VideoSelectionElementViewModel)viewModel).Caption = videos.Caption;
                    break;
                case FileElement _:
                    viewModel = _viewModelFactory.CreateViewModel<FileSelectionElementViewModel, FileSelectionElementNavParams>(new FileSelectionElementNavParams
                    {
                        SelectedItems = ValidatableObject<RangeObservableCollection<IMediaPickerResult>>.FromValidation(validations)
                    });
                    break;
                case DropdownElement dropdown:
                    // The picker adds its own rule to the selection's list, so the list is there
                    // even when the element has no validations.
                    var picker = _viewModelFactory.CreateViewModel<IconPickerViewModel, IconPickerNavParams>(new IconPickerNavParams
                    {
                        SelectedItem = ValidatableObject<Option>.FromValidation(validations ?? new List<FormValidation>()),
                        Placeholder = element.Placeholder
                    });
                    // A dropdown with no option sets gets an empty collection; otherwise its first
                    // set is selected at once.
                    picker.OptionSets = new RangeObservableCollection<OptionSet>(dropdown.OptionSets ?? Enumerable.Empty<OptionSet>());
                    if (picker.OptionSets.Any())
                        picker.SetOptionSet(picker.OptionSets.First());
                    viewModel = picker;
                    break;
                case SingleOptionElement single:
                    viewModel = _viewModelFactory.CreateViewModel<SingleOptionViewModel, IconPickerNavParams>(new IconPickerNavParams { SelectedItem = ValidatableObject<Option>.FromValidation(validations) });
                    ((SingleOptionViewModel)viewModel).Options = new RangeObservableCollection<Option>(single.Options ?? new Option[0]);
                    break;
                case OrgUserSearchElement users:
                    viewModel = _viewModelFactory.CreateViewModel<OrgUserSearchViewModel, OrgSearchNavParams<UserViewModel>>(new OrgSearchNavParams<UserViewModel> { SelectedItem = ValidatableObject<UserViewModel>.FromValidation(validations) });
                    ((OrgUserSearchViewModel)viewModel).Department = users.Department;
                    break;
                case OrgTeamSearchElement teams:
                    viewModel = _viewModelFactory.CreateViewModel<OrgTeamSearchViewModel, OrgSearchNavParams<TeamViewModel>>(new OrgSearchNavParams<TeamViewModel> { SelectedItem = ValidatableObject<TeamViewModel>.FromValidation(validations) });
                    ((OrgTeamSearchViewModel)viewModel).Department = teams.Department;
                    break;
                default:
                    return null;
            }

            // Selection view models built from media elements take the maximum file count, and
            // their button text falls back to the placeholder when the element has none.
            if (viewModel is BaseItemSelectionElementViewModel files && element is MediaElement media)
            {
                files.MaxFileCount = media.MaxFileCount;
                files.FileButtonText = media.ButtonText ?? media.Placeholder;
            }

            viewModel.Title = element.Title;
            // Every case above builds a view model that implements the form element interface, so
            // this cast relies on that.
            var formElementViewModel = (IFormElementViewModel<IFormElementModel>)viewModel;
            formElementViewModel.FormElementId = element.Id;
            // Copied to a list, or left null when the element has no rules; OnNamedElementChanged
            // treats null as no rules.
            formElementViewModel.Rules = element.Rules?.ToList();
            return formElementViewModel;
        }

        /// <summary>
        /// Points each condition of the elements' expressions at the value of the element that it
        /// names, then applies the elements' rules, now and again whenever the value of a named
        /// element changes.
        /// </summary>
        private void ApplyRules()
        {
            // Gathers the expressions of every element, skipping null lists and null entries.
            foreach (var expression in ViewModels.SelectMany(x => x.Expressions ?? Enumerable.Empty<ConditionalExpression>()).Where(x => x != null))
            {
                var conditions = new List<Condition>();
                // Fills the list with the expression's conditions, so each one can be bound
                // separately.
                expression.GetAllConditions(conditions);
                foreach (var condition in conditions.Where(x => x != null))
                {
                    // A condition naming an id that no view model carries stays unbound and is
                    // skipped.
                    var named = ViewModels.FirstOrDefault(x => x.FormElementId == condition.ElementId);
                    if (named == null)
                        continue;

                    condition.ValueAccessor = named.GetExpressionValue;
                    // Removing before adding keeps one handler per element even when several
                    // conditions name the same element.
                    named.SelectedOptionChanged -= OnNamedElementChanged;
                    named.SelectedOptionChanged += OnNamedElementChanged;
                }
            }

            // Evaluates every rule once straight away, so rules hold before any value is changed.
            OnNamedElementChanged(this, EventArgs.Empty);
        }

        private void OnNamedElementChanged(object sender, EventArgs args)
        {
            // Any change re-evaluates every rule of every element, not only the rules that name
            // the changed one.
            foreach (var viewModel in ViewModels)
            {
                foreach (var rule in viewModel.Rules ?? Enumerable.Empty<Rule>())
                {
                    rule?.Evaluate(viewModel);
                }
            }
        }

        private void ValidateFormFiles()
        {
            // Clears the error flag, then validates only the file, image and video selection
            // elements.
            IsError = false;

            foreach (var viewModel in ViewModels.Where(x =>
                x is FileSelectionElementViewModel ||
                x is ImageSelectionElementViewModel ||
                x is VideoSelectionElementViewModel))
            {
                viewModel.Validate();
            }
        }

        public override IPresentationOptions GetPresentationOptions()
        {
            // The form is shown by pushing it onto the navigation stack.
            return new PushNavigationPresentationOptions();
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The base runs first, so listeners hear of the change before the derived values below
            // are set.
            base.OnPropertyChanged(e);
            if (e.PropertyName == nameof(PercentageUploaded))
            {
                var files = _formModel?.GetFiles();
                var fileCount = files != null ? files.Count() : 0;
                HasFiles = fileCount > 0;
                // For example, with three files at 40% the title is the plural text given "3";
                // once the percentage reaches 100 it shows the finishing-up text.
                UploadStatusTitle = PercentageUploaded >= 100 ? 
                    _localisationService.Get(File.FinishingUp) :
                    fileCount == 1 ? 
                        _localisationService.Get(File.UploadingFilesSingular) : 
                        _localisationService.Get(File.UploadingFilesPlural, fileCount.ToString());
                
                // A file counts as finished once its own uploaded percentage reaches 100.
                var numberOfFinishedFiles = files?.Where(f => f.UploadedPercentage >= 100)?.Count() ?? 0;
                UploadStatusDescription = _localisationService.Get(File.UploadProgressMultiple, numberOfFinishedFiles.ToString(), fileCount.ToString(), Percentage());
                // The percentage is turned into a fraction for the P0 format, so 40 becomes 0.4
                // and shows as 40 with the current culture's percent sign.
                string Percentage() => string.Format("{0:P0}", PercentageUploaded / 100);
            }

            switch (e.PropertyName)
            {
                case nameof(IsBusy):
                case nameof(HasFiles):
                    {
                        // While busy, a post with files shows the upload panel and one without
                        // files shows the spinner; when idle, neither shows.
                        ShowSpinner = IsBusy && !HasFiles;
                        ShowFileUpload = IsBusy && HasFiles;
                        break;
                    }
            }
        }

        /// <summary>
        /// Success goes back one page with true, or, on the form at the root (the menu's), loads
        /// the form again as new; failure navigates to the start page.
        /// </summary>
        private Task FormExited(bool success)
        {
            if (!success)
            {
                return _navigationService.NavigateTo<BuildViewModel>();
            }

            if (_navigationService.IsOnRootPage())
            {
                // Reloading rebuilds every element view model, so the reloaded form starts without
                // any of the values entered before.
                return Appearing();
            }

            return _navigationService.GoBack(true);
        }
    }
}
