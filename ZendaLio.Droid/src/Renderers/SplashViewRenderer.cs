/*
 * Shows the splash screen as a native layout inflated from resources. On Android 12 (API level S)
 * and later, the layout's logo is set to the adaptive icon that matches the current icon set.
 * Older versions use a legacy layout as it is.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Platform.Library.Droid;
using Platform.Library.Droid.Extensions;
using ZendaLio.Forms.Views;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.SplashView), typeof(ZendaLio.Droid.Renderers.SplashViewRenderer))]

namespace ZendaLio.Droid.Renderers
{
    public sealed class SplashViewRenderer : ViewRenderer<SplashView, View>
    {
        /// <summary>
        /// Resolved from the shared container at construction and used only to read the current
        /// icon set.
        /// </summary>
        private readonly IDeviceThemeService _deviceThemeService;

        public SplashViewRenderer(Context context) : base(context)
        {
            _deviceThemeService = Container.Instance.Retrieve<IDeviceThemeService>();
        }

        protected override void OnElementChanged(ElementChangedEventArgs<SplashView> e)
        {
            base.OnElementChanged(e);

            var inflater = LayoutInflater.From(Context);

            View root;

            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.S)
            {
                var layoutView = inflater.Inflate(Resource.Layout.splash_view_moutain, null, false);

                root = layoutView.RootView;

                var image = root.FindViewById<ImageView>(Resource.Id.splash_logo);
                // Blocks on the task through Result until the icon set is known.
                var icon = _deviceThemeService.GetCurrentIconSet().Result;
                // The mipmap is looked up by the icon set's name. The cast requires it to be an
                // AdaptiveIconDrawable; any other drawable throws an InvalidCastException.
                var drawable = (AdaptiveIconDrawable)Context.GetDrawableFromMipmapFileName(icon.ToString());

                image.SetImageDrawable(drawable);
            }
            else
            {
                var layoutView = inflater.Inflate(Resource.Layout.splash_view_mountain_legacy, null, false);

                root = layoutView.RootView;
            }

            SetNativeControl(root);
        }
    }
}
