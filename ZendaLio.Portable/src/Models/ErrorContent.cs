/*
 * Content shown when a page is unavailable. The constructor marks it as the Error kind, and the
 * message is looked up in the localisation store on each read; subclasses may override it.
 */
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Models;

public class ErrorContent: Content
{
    private readonly ILocalisationStore _localisationService;

    public ErrorContent(ILocalisationStore localisationService)
    {
        this._localisationService = localisationService;
        this.ContentType = ContentType.Error;
    }

    public virtual string ErrorMessage =>
        _localisationService.Get(
            Errors.ThisPageIsNotCurrentlyAvailablePleaseTryAgainLaterIfTheProblemPersistsPleaseContactYourAppAdministrator);
}
