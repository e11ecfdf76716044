/*
 * Drives one acknowledgement post (compliance, competition or event) that the user can acknowledge
 * or undo. GetAcknowledgement loads the status from ITabApiService, and ToggleAcknowledgement
 * flips it, maps failures to localised error text and sends an analytics event when the result is
 * Completed. Both then call SetAcknowledgementContent, which builds localised banner, label and
 * button texts from the current status and type and writes them back into the bindable properties.
 * The methods share state only through these observable properties and the _appGuid and _contentId
 * fields, which must be set before either command runs.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Flurl;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models.Acknowledgements;
using ZendaLio.Portable.Models.Analytics;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Content;
using General = ZendaLio.Portable.Localisation.General;

public sealed partial class AcknowledgementContentViewModel : BaseViewModel<AcknowledgementContentNavParams>, IErrorText
{
    private readonly IDeviceInfoService _deviceInfoService;
    private readonly IChangeableCommandFactory _commandFactory;
    private readonly ILocalisationService _localisationService;
    private readonly IAnalyticsService _analyticsService;
    private readonly ITabApiService _apiService;

    [ObservableProperty]
    private ICommand? _clearErrorCommand;
    [ObservableProperty]
    private ICommand? _getAcknowledgementCommand;
    [ObservableProperty]
    private ICommand? _toggleAcknowledgementCommand;
    [ObservableProperty]
    private string? _errorText;
    [ObservableProperty]
    private Guid _appGuid;
    [ObservableProperty]
    private int _contentId;
    [ObservableProperty]
    private string? _featuredImageUrl;
    [ObservableProperty]
    private string? _buttonText;
    [ObservableProperty]
    private string? _bannerText;
    [ObservableProperty]
    private string? _toggleButtonText;
    [ObservableProperty]
    private string? _toggleLabelText;
    /// <summary>
    /// Starting at Unspecified makes SetAcknowledgementContent return null and leave every text
    /// untouched until a load or toggle supplies a real status.
    /// </summary>
    [ObservableProperty]
    private AcknowledgementStatus _acknowledgementStatus = AcknowledgementStatus.Unspecified;
    [ObservableProperty]
    private AcknowledgementType _acknowledgementType;
    /// <summary>
    /// Set to true only at the end of GetAcknowledgement and never reset here.
    /// </summary>
    [ObservableProperty]
    private bool _loaded;

    public AcknowledgementContentViewModel(
        IChangeableCommandFactory commandFactory,
        ILocalisationService localisationService,
        IDeviceInfoService deviceInfoService,
        IAnalyticsService analyticsService,
        ITabApiService apiService)
    {
        _apiService = apiService;
        _commandFactory = commandFactory;
        _analyticsService = analyticsService;
        _deviceInfoService = deviceInfoService;
        _localisationService = localisationService;

        // Both async commands get a can-execute predicate on IsBusy, which each async method holds
        // true while its API call is in flight.
        _clearErrorCommand = commandFactory.Create(ClearError);
        _getAcknowledgementCommand = _commandFactory.CreateAsync(GetAcknowledgement, () => !IsBusy);
        _toggleAcknowledgementCommand = _commandFactory.CreateAsync(ToggleAcknowledgement, () => !IsBusy);
    }

    /// <summary>
    /// Writes the backing field rather than the generated AppGuid property, so no change
    /// notification is raised; both API calls read this field.
    /// </summary>
    public override void Init(AcknowledgementContentNavParams navigationParams)
        => _appGuid = navigationParams.AppGuid;

    /// <summary>
    /// Whitespace-only error text counts as no error.
    /// </summary>
    public bool IsErrorText => !string.IsNullOrWhiteSpace(ErrorText);

    private void ClearError() => ErrorText = null;

    private async Task GetAcknowledgement()
    {
        IsBusy = true;

        var content = await _apiService.GetAcknowledgement(_appGuid, _contentId);
        // A missing Result is treated as NoPermission, which makes SetAcknowledgementContent show
        // the no-permission banner.
        AcknowledgementStatus = content.Result?.AcknowledgementStatus ?? AcknowledgementStatus.NoPermission;
        SetAcknowledgementContent();

        IsBusy = false;
        // Loaded is set only after the texts are filled in, so a view bound to it never sees an
        // empty banner.
        Loaded = true;
    }

    private async Task ToggleAcknowledgement()
    {
        IsBusy = true;

        var toggleResult = await _apiService.ToggleAcknowledgementState(_appGuid, _contentId);

        if (toggleResult.Succeeded)
        {
            // Analytics is sent only when the server reports Completed after the toggle, not when
            // it reports an undo.
            if (toggleResult is { Result.AcknowledgementStatus: AcknowledgementStatus.Completed })
            {
                // The tracking task is not awaited, so a slow or failing analytics call does not
                // hold IsBusy or block the UI update below.
                TaskUtilities.FireAndForgetSafeAsync(_analyticsService.TrackContentEvent(new AnalyticsContentData
                {
                    Client = _deviceInfoService.GetOsName() == Constants.Android
                        ? AnalyticsClient.Android
                        : AnalyticsClient.Ios,
                    ContentId = ContentId,
                    ContentTitle = Title,
                    ContentType = Models.ContentType.Page,
                    FeaturedImageUrl = FeaturedImageUrl ?? string.Empty,
                    EventType = AnalyticsEventType.Acknowledgement,
                    EventOccurredAt = DateTimeOffset.UtcNow,
                    AcknowledgementType = GetAnalyticsAcknowledgementType(),
                    State = toggleResult.Result.AcknowledgementStatus == AcknowledgementStatus.Completed
                }), null);
            }

            // A successful call can still report Closed. Competition and event posts then get a
            // "full" message, and other types get null, which clears any earlier error.
            if (toggleResult.Result.AcknowledgementStatus == AcknowledgementStatus.Closed)
                ErrorText = AcknowledgementType == AcknowledgementType.CompetitionPost
                    ? _localisationService.Get(General.AcknowledgementCompetitionFull)
                    : AcknowledgementType == AcknowledgementType.EventPost
                        ? _localisationService.Get(General.AcknowledgementEventFull)
                        : null;

            AcknowledgementStatus = toggleResult.Result?.AcknowledgementStatus ?? AcknowledgementStatus.NoPermission;
        }
        else
        {
            // On failure only the first error is inspected. AcknowledgementFull maps to Closed, so
            // the closed banner is shown. Any other error maps to Unspecified, so
            // SetAcknowledgementContent returns early and the previous texts stay on screen
            // alongside the error.
            switch (toggleResult.FirstError.Type)
            {
                case ToolkitErrorType.AcknowledgementFull:
                    ErrorText = AcknowledgementType == AcknowledgementType.CompetitionPost
                        ? _localisationService.Get(General.AcknowledgementCompetitionFull)
                        : AcknowledgementType == AcknowledgementType.EventPost
                            ? _localisationService.Get(General.AcknowledgementEventFull)
                            : _localisationService.Get(General.UnexpectedError);
                    AcknowledgementStatus = AcknowledgementStatus.Closed;
                    break;
                default:
                    ErrorText = AcknowledgementType == AcknowledgementType.CompetitionPost
                        ? _localisationService.Get(General.AcknowledgementCompetitionUnspecified)
                        : AcknowledgementType == AcknowledgementType.EventPost
                            ? _localisationService.Get(General.AcknowledgementEventUnspecified)
                            : _localisationService.Get(General.UnexpectedError);
                    AcknowledgementStatus = AcknowledgementStatus.Unspecified;
                    break;
            }
        }

        // Runs on both paths so the texts follow the new status, and it must come after the status
        // is assigned above.
        SetAcknowledgementContent();

        IsBusy = false;
    }

    /// <summary>
    /// Produces the lowercase type label sent with analytics. Unset and any unlisted type map to
    /// "unset".
    /// </summary>
    private string GetAnalyticsAcknowledgementType()
    {
        return AcknowledgementType switch
        {
            AcknowledgementType.CompetitionPost => "competition",
            AcknowledgementType.CompliancePost => "compliance",
            AcknowledgementType.EventPost => "event",
            _ => "unset",
        };
    }

    /// <summary>
    /// Returns a snapshot of the current property values without doing any localisation lookups,
    /// unlike SetAcknowledgementContent.
    /// </summary>
    public AcknowledgementContent GetAcknowledgementContent()
    {
        return new AcknowledgementContent
        {
            BannerText = BannerText,
            ButtonText = ButtonText,
            ToggleLabelText = ToggleLabelText,
            AcknowledgementStatus = AcknowledgementStatus,
            AcknowledgementType = AcknowledgementType,
            ToggleButtonText = ToggleButtonText
        };
    }

    /// <summary>
    /// Builds content for the current status and type, copies it into the bindable properties and
    /// returns it. It returns null and changes nothing when the status is Unspecified or when the
    /// type is Unset or unknown with a status other than NoPermission.
    /// </summary>
    public AcknowledgementContent? SetAcknowledgementContent()
    {
        if (AcknowledgementStatus == AcknowledgementStatus.Unspecified)
            return null;

        AcknowledgementContent? acknowledgementContent;

        if (AcknowledgementStatus != AcknowledgementStatus.NoPermission)
        {
            switch (AcknowledgementType)
            {
                case AcknowledgementType.CompliancePost:
                    // The current ButtonText is passed in so a custom label survives. For example,
                    // with a competition that is Open and ButtonText null, the first call stores
                    // the localised EnterThisCompetition text, and a later call after toggling to
                    // Completed sees that non-empty text and keeps it.
                    acknowledgementContent = ComplianceAcknowledgementContent(AcknowledgementStatus, ButtonText);
                    break;
                case AcknowledgementType.CompetitionPost:
                    acknowledgementContent = CompetitionAcknowledgementContent(AcknowledgementStatus, ButtonText);
                    break;
                case AcknowledgementType.EventPost:
                    acknowledgementContent = EventAcknowledgementContent(AcknowledgementStatus, ButtonText);
                    break;
                case AcknowledgementType.Unset:
                default:
                    acknowledgementContent = null;
                    break;
            }

            if (acknowledgementContent != null)
                acknowledgementContent.ToggleButtonText = _localisationService.Get(General.Undo);
        }
        else
        {
            // No-permission content ignores the current type and sets EventPost. The lines below
            // therefore overwrite AcknowledgementType, clear ButtonText and copy a
            // ToggleButtonText that is never assigned in this branch.
            acknowledgementContent = NoPermissionAcknowledgementContent();
        }

        if (acknowledgementContent == null)
            return null;

        BannerText = acknowledgementContent.BannerText;
        ButtonText = acknowledgementContent.ButtonText;
        ToggleLabelText = acknowledgementContent.ToggleLabelText;
        ToggleButtonText = acknowledgementContent.ToggleButtonText;
        AcknowledgementType = acknowledgementContent.AcknowledgementType;
        // Rewriting the status and type keeps them consistent with the texts just stored, which
        // matters for the no-permission case where the type changes.
        AcknowledgementStatus = acknowledgementContent.AcknowledgementStatus;

        return acknowledgementContent;
    }

    /// <summary>
    /// Completed and Open get their own banner and label texts, and every other status, such as
    /// Closed, falls through to the event-full text.
    /// </summary>
    private AcknowledgementContent EventAcknowledgementContent(AcknowledgementStatus acknowledgementStatus, string? buttonText)
    {
        return new AcknowledgementContent
        {
            AcknowledgementStatus = acknowledgementStatus,
            AcknowledgementType = AcknowledgementType.EventPost,
            BannerText = acknowledgementStatus == AcknowledgementStatus.Completed
                ? _localisationService.Get(General.YoureGoingToThisEvent)
                : acknowledgementStatus == AcknowledgementStatus.Open
                    ? _localisationService.Get(General.RSVPToThisEvent)
                    : _localisationService.Get(General.ThisEventIsNowFull),
            ToggleLabelText = acknowledgementStatus == AcknowledgementStatus.Completed
                ? _localisationService.Get(General.YoureGoingToThisEvent)
                : acknowledgementStatus == AcknowledgementStatus.Open
                    ? _localisationService.Get(General.ThisEventIsNowClosed)
                    : _localisationService.Get(General.ThisEventIsNowFull),
            ButtonText = string.IsNullOrEmpty(buttonText)
                ? _localisationService.Get(General.CountMeIn)
                : buttonText,
        };
    }

    /// <summary>
    /// Compliance posts only have two banner states: Completed, or any other status needing
    /// attention. The toggle label is the same for every status.
    /// </summary>
    private AcknowledgementContent ComplianceAcknowledgementContent(AcknowledgementStatus acknowledgementStatus, string? buttonText)
    {
        return new AcknowledgementContent
        {
            AcknowledgementStatus = acknowledgementStatus,
            AcknowledgementType = AcknowledgementType.CompliancePost,
            BannerText = acknowledgementStatus == AcknowledgementStatus.Completed
                ? _localisationService.Get(General.PostMarkedAsCompleted)
                : _localisationService.Get(General.ThisPostNeedsYourAttention),
            ToggleLabelText = _localisationService.Get(General.MarkedAsCompleted),
            ButtonText = string.IsNullOrEmpty(buttonText)
                ? _localisationService.Get(General.IUnderstand)
                : buttonText
        };
    }

    /// <summary>
    /// Like the event builder, but when the status is Open the toggle label is null, and every
    /// status other than Completed and Open shows the closed text.
    /// </summary>
    private AcknowledgementContent CompetitionAcknowledgementContent(AcknowledgementStatus acknowledgementStatus, string? buttonText)
    {
        return new AcknowledgementContent
        {
            AcknowledgementStatus = acknowledgementStatus,
            AcknowledgementType = AcknowledgementType.CompetitionPost,
            BannerText = acknowledgementStatus == AcknowledgementStatus.Completed
                ? _localisationService.Get(General.YouveEnteredThisCompetition)
                : acknowledgementStatus == AcknowledgementStatus.Open
                    ? _localisationService.Get(General.EnterThisCompetition)
                    : _localisationService.Get(General.TheCompetitionIsNowClosed),
            ToggleLabelText = acknowledgementStatus == AcknowledgementStatus.Completed
                ? _localisationService.Get(General.MarkedAsCompleted)
                : acknowledgementStatus == AcknowledgementStatus.Open
                    ? null
                    : _localisationService.Get(General.TheCompetitionIsNowClosed),
            ButtonText = string.IsNullOrEmpty(buttonText)
                ? _localisationService.Get(General.EnterThisCompetition)
                : buttonText
        };
    }

    /// <summary>
    /// The result has no button text, so there is nothing for the user to tap. Its type is set to
    /// EventPost whatever the post actually is.
    /// </summary>
    private AcknowledgementContent NoPermissionAcknowledgementContent()
    {
        return new AcknowledgementContent
        {
            AcknowledgementStatus = AcknowledgementStatus.NoPermission,
            AcknowledgementType = AcknowledgementType.EventPost,
            BannerText = _localisationService.Get(General.AcknowledgementNoPermission),
            ToggleLabelText = _localisationService.Get(General.AcknowledgementNoPermissionContactAdmin),
            ButtonText = null,
        };
    }
}
