/*
 * Carries out external actions on Android. Mail and phone actions start a send-to or dial
 * activity, built from the given URI, through the injected view's context. Browser actions are
 * passed to the device info service. Any other action type falls through the switch and does
 * nothing.
 */
using Android.Content;
using Android.Net;
using Android.Views;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Executors;
using ZendaLio.Portable.Extensions;

namespace ZendaLio.Droid.Executors {
    public sealed class ExternalActionExecutor : IExternalActionExecutor {
        private readonly View _view;
        private readonly IDeviceInfoService _deviceInfoService;

        public ExternalActionExecutor (View view, IDeviceInfoService deviceInfoService) {
            _view = view;
            _deviceInfoService = deviceInfoService;
        }

        public void StartExternalAction (ExternalActionType externalActionType, string url) {
            switch (externalActionType) {
                case ExternalActionType.Mail:
                    _view.Context.StartActivity (new Intent (Intent.ActionSendto, Uri.Parse (url)));
                    break;

                case ExternalActionType.Phone:
                    _view.Context.StartActivity (new Intent (Intent.ActionDial, Uri.Parse (url)));
                    break;

                case ExternalActionType.Browser:
                    // The returned task is not awaited; FireAndForgetSafeAsync lets this method
                    // return at once.
                    _deviceInfoService.OpenUri (url).FireAndForgetSafeAsync ();
                    break;
            }
        }
    }
}
