/*
 * Turns an image file name into an Android resource id and then a Drawable. The name loses its
 * directory and extension and is lowercased, then looked up by identifier in the app's own package
 * under the "drawable" or "mipmap" resource type. Each Drawable method runs the matching id lookup
 * and passes the id to GetDrawable.
 */
using Android.Content;
using Android.Graphics.Drawables;

namespace Platform.Library.Droid
{
    public static class ContextExtensions
    {
        public static int GetResourceIdFromDrawableFileName(this Context context, string imageResourceName)
        {
            // For example "Images/Logo.PNG" becomes "logo". Android resource names are lowercase,
            // so lowercasing lets mixed-case file names match. GetIdentifier returns 0 when no
            // resource of that type has the name.
            string imageNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(imageResourceName).ToLower();
            return context.Resources.GetIdentifier(imageNameWithoutExtension, "drawable", context.PackageName);
        }

        public static int GetResourceIdFromMipmapFileName(this Context context, string imageResourceName)
        {
            string imageNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(imageResourceName).ToLower();
            return context.Resources.GetIdentifier(imageNameWithoutExtension, "mipmap", context.PackageName);
        }

        public static Drawable GetDrawableFromDrawableFileName(this Context context, string imageResourceName)
        {
            int resourceId = context.GetResourceIdFromDrawableFileName(imageResourceName);
            return context.GetDrawable(resourceId);
        }

        public static Drawable GetDrawableFromMipmapFileName(this Context context, string imageResourceName)
        {
            int resourceId = context.GetResourceIdFromMipmapFileName(imageResourceName);
            return context.GetDrawable(resourceId);
        }
    }
}
