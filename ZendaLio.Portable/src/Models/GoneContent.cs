/*
 * Content shown for a page that has been removed. On every read, its message is looked up in the
 * localisation store by a fixed error key, so the text follows the store's current language.
 */
using Microsoft.Extensions.DependencyInjection;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Models
{
    public class GoneContent : ErrorContent
    {
        ILocalisationStore _localisationService;
        public override string ErrorMessage => _localisationService.Get(Errors.SorryThisPageHasBeenRemovedAndCannotBeDisplayedPleaseSelectADifferentPageFromTheMenu);

        public GoneContent(ILocalisationStore localisationService) : base(localisationService)
        {
            // The store also goes to the base constructor; this field keeps a reference for the
            // ErrorMessage lookup.
            _localisationService = localisationService;
        }
    }
}
