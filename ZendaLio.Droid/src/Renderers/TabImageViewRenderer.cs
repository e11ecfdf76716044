/*
 * Renders the shared TabImageView on Android through a CachedImageView native control and loads
 * the element's image source into it. When the element changes, the control's Error subscription
 * moves to the new element, and errors are forwarded to the element's OnError. Font sources go to
 * SetFontIconSource, file sources are reloaded by the element itself, and any other source goes to
 * SetSource; these loads are started without being awaited. Touch events are never handled here.
 */
using Android.Content;
using Android.Views;
using Platform.Library.Droid;
using ZendaLio.Forms.Views;
using ImageView = ZendaLio.Droid.Views.CachedImageView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.TabImageView), typeof(ZendaLio.Droid.Renderers.TabImageViewRenderer))]

namespace ZendaLio.Droid.Renderers
{
    public class TabImageViewRenderer : Xamarin.Forms.Platform.Android.ImageRenderer
    {
        public TabImageViewRenderer(Context context) 
            : base(context)
        { }
 
        /// <summary>
        /// Returning false leaves every touch unhandled by this view, so it passes on to parent
        /// views.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        /// <summary>
        /// Factory for the native control; a derived renderer can override it to supply its own
        /// view.
        /// </summary>
        protected virtual ImageView GetControl(Context context) => new ImageView(context);

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Image> e)
        {
            if (e.OldElement != null && Control != null)
            {
                (Control as ImageView).Error -= NativeImage_Error;
            }

            if (e.NewElement != null)
            {
                // The native control is created only once. On later element changes it is reused,
                // and only the Error handler is re-attached.
                if (Control == null)
                {
                    var contol = GetControl(Context);

                    SetNativeControl(contol);
                    Control.SetScaleType(e.NewElement.Aspect.ToScaleType());

                    contol.Error += NativeImage_Error;
                }
                else if (e.OldElement != null)
                {
                    (Control as ImageView).Error += NativeImage_Error;
                }

                var tabImage = e.NewElement as TabImageView;

                // A null element or a null source also counts as "not a file source" and goes to
                // SetSource.
                bool isNotFileImageSource = !(tabImage?.Source is Xamarin.Forms.FileImageSource);

                // Font sources are checked first because they are not file sources and would
                // otherwise fall into the SetSource branch.
                if (tabImage?.Source is Xamarin.Forms.FontImageSource)
                {
                    Portable.Extensions.TaskUtilities.FireAndForgetSafeAsync(this.SetFontIconSource(Context));
                }
                else if (isNotFileImageSource)
                {
                    Portable.Extensions.TaskUtilities.FireAndForgetSafeAsync(this.SetSource());
                }
                else
                {
                    // File sources are handed back to the element to reload.
                    tabImage.OnReloadSource();
                }
            }
        }

        private void NativeImage_Error(object sender, Portable.ErrorEventArgs e)
        {
            (Element as TabImageView)?.OnError(e);
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A FuncSource change reloads through SetSource and then still runs through the checks
            // below.
            if (e.PropertyName == TabImageView.FuncSourceProperty.PropertyName)
            {
                Portable.Extensions.TaskUtilities.FireAndForgetSafeAsync(this.SetSource());
            }

            // URI and font Source changes are handled here in full and return early, so the base
            // renderer never sees them. A file source clears the cached view and then falls
            // through to the base renderer.
            if (e.PropertyName == Xamarin.Forms.Image.SourceProperty.PropertyName && (((Element as TabImageView)?.Source as Xamarin.Forms.UriImageSource) != null))
            {
                Portable.Extensions.TaskUtilities.FireAndForgetSafeAsync(this.SetSource());
                return;
            }

            if (e.PropertyName == Xamarin.Forms.Image.SourceProperty.PropertyName && ((Element as TabImageView)?.Source as Xamarin.Forms.FontImageSource) != null)
            {
                Portable.Extensions.TaskUtilities.FireAndForgetSafeAsync(this.SetFontIconSource(Context));
                return;
            }

            if (e.PropertyName == Xamarin.Forms.Image.SourceProperty.PropertyName && ((Element as TabImageView)?.Source as Xamarin.Forms.FileImageSource) != null)
            {
                (Control as ImageView).Clear();
            }

            base.OnElementPropertyChanged(sender, e);
        }
    }
}
