/*
 * Tracks layout passes of the current activity's window to estimate the on-screen keyboard height
 * and publishes it in density-independent units through a subject. Constructing an instance
 * registers it with the decor view's tree observer and Remove unregisters it. Each pass compares
 * the visible display frame's bottom with the screen height and emits only on a change.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Java.Lang;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using System.Reactive.Subjects;
using Application = Android.App.Application;

namespace Platform.Library.Droid.Services
{
    public class GlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
    {
        public Subject<float> KeyboardHeightChanged { get; private set; } = new Subject<float>();

        private readonly Android.App.Activity _activity;
        /// <summary>
        /// Both services are resolved from the container during field initialisation, before the
        /// constructor body runs.
        /// </summary>
        private readonly IPlatformService _platformService = Container.Instance.Retrieve<IPlatformService>();
        private readonly IDeviceInfoService _deviceInfoService = Container.Instance.Retrieve<IDeviceInfoService>();

        public GlobalLayoutListener()
        {
            // Throws when the activity, window, decor view or tree observer is missing, so any
            // constructed instance is registered.
            _activity = _platformService.GetCurrentActivity();

            if (_activity?.Window?.DecorView?.ViewTreeObserver == null)
            {
                throw new InvalidOperationException($"{GetType().FullName}.Constructor: The {nameof(_activity)} or a follow up variable is null!");
            }

            _activity.Window.DecorView.ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        public void Remove()
        {
            _activity.Window?.DecorView.ViewTreeObserver?.RemoveOnGlobalLayoutListener(this);

            if (KeyboardHeightChanged?.HasObservers ?? false)
            {
                KeyboardHeightChanged = null;
            }
        }

        public void OnGlobalLayout()
        {
            // Skips all work while nobody is subscribed.
            if (!KeyboardHeightChanged.HasObservers)
            {
                return;
            }

            var screenHeight = (int) _deviceInfoService.DeviceScreenSizeInPixels().Height;
            var contentView = _activity.FindViewById(Android.Resource.Id.Content);
            if (contentView == null)
            {
                return;
            }

            var systemLayout = new Rect();
            contentView.GetWindowVisibleDisplayFrame(systemLayout);
            // The gap below the visible frame is taken as the keyboard; on API 28 and later it is
            // measured from the content view height, or with a cutout from screen height plus its
            // bottom inset, or its top inset when the bottom is 0 or less.
            var newBottomPosition = screenHeight - systemLayout.Bottom;

            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.P)
            {
                var cutout = contentView.RootWindowInsets?.DisplayCutout;
                newBottomPosition = cutout == null
                    ? contentView.Height - systemLayout.Bottom
                    : cutout.SafeInsetBottom <= 0 ? screenHeight + cutout.SafeInsetTop - systemLayout.Bottom : screenHeight + cutout.SafeInsetBottom - systemLayout.Bottom;
            }

            // Dividing by density gives density-independent units, e.g. 840 pixels at density
            // 2.625 gives 320.
            float calculatedValue = (float)newBottomPosition / Resources.System?.DisplayMetrics?.Density ?? 1;
            calculatedValue = calculatedValue < 0f ? 0f : calculatedValue;

            // Sometimes this method runs several times in a row and produces the same number.
            // Only report a keyboard height change if the calculated keyboard height is different from the previous one.
            if (currentValue != calculatedValue)
            {
                // As currentValue starts at -1 and results are clamped to 0 or more, the first
                // computed height is always emitted.
                currentValue = calculatedValue;
                KeyboardHeightChanged.OnNext(calculatedValue);
            }
        }

        // This value holds the calculated keyboard height.
        // Initial value is -1. Negative value means that the calculated keyboard height is not yet calculated.
        private float currentValue = -1;
    }
}
