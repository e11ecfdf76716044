/*
 * A view model with no state of its own that asks, through its presentation options, to be shown
 * as a popup pushed over the current page.
 */
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Validation;
using ZendaLio.Portable.ViewModels.Onboarding;

namespace ZendaLio.Portable.ViewModels
{
    public class LoadingOverlayViewModel : BaseViewModel
    {

        public override IPresentationOptions GetPresentationOptions() => new PushPopupNavigationPresentationOptions();
    }
}
