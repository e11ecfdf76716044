/*
 * Sets images on Android ImageViews from drawable file names, looking up the resource id through
 * the application context. The colored variant tints the drawable black over light backgrounds and
 * white over dark ones, so the icon stays visible.
 */
using Android.App;
using Android.Widget;
using Platform.Library.Droid;

namespace ZendaLio.Droid {
    using Android.Content;
    using Android.Graphics;
    using Android.Graphics.Drawables;

    using AndroidX.Core.Content.Res;

    using ZendaLio.Forms.Extensions;

    using Xamarin.Forms;

    public static class ImageViewExtensions {
        public static void SetImageResource( this ImageView imageView, string imageResourceName ) {
            int resId = global::Android.App.Application.Context.GetResourceIdFromDrawableFileName( imageResourceName );
            imageView.SetImageResource( resId );
        }

        public static void SetImageResourceForBackgroundColor( this ImageView imageView, string imageResourceName, Xamarin.Forms.Color color ) {
            Context context = global::Android.App.Application.Context;
            // The drawable is mutated before filtering so the color filter does not spread to
            // other views sharing the same resource.
            int resId = context.GetResourceIdFromDrawableFileName( imageResourceName );

            // add the color filter for greyscale to the icon
            Drawable drawable = ResourcesCompat.GetDrawable( context.Resources, resId, null ).Mutate();

            // SrcAtop paints the chosen color only over the icon's opaque pixels, keeping its
            // shape; IsLight picks which of the two colors.
            if ( color.IsLight() ) {
                drawable.SetColorFilter( new PorterDuffColorFilter( global::Android.Graphics.Color.Black, PorterDuff.Mode.SrcAtop ) );
            } else {
                drawable.SetColorFilter( new PorterDuffColorFilter( global::Android.Graphics.Color.White, PorterDuff.Mode.SrcAtop ) );
            }

            imageView.SetImageDrawable( drawable );
        }
    }
}
