using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Models;

/// <summary>
/// Stands in for content that cannot be shown because the device is offline.
/// </summary>
public class OfflineContent : ErrorContent
{
    private readonly ILocalisationStore _localisationService;

    public OfflineContent(ILocalisationStore localisationService) : base(localisationService)
    {
        _localisationService = localisationService;
    }

    public override string ErrorMessage =>
        _localisationService.Get(Errors.ThisContentIsNotAvailableOfflinePleaseConnectAgainAndRetry);
}
