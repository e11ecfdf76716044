/*
 * Builds an image view from a file name, leaving the source unset when the name is null, empty or
 * whitespace.
 */
namespace ZendaLio.Forms.Views
{
    public static class NewImage
    {
        public static LayoutImageView FromFile(string filename)
        {
            LayoutImageView img = null;
            if (string.IsNullOrWhiteSpace(filename))
            {
                img = new LayoutImageView();
            }
            else
            {
                Xamarin.Forms.ImageSource newsource = Xamarin.Forms.ImageSource.FromFile(filename);
                img = new LayoutImageView { Source = newsource };
            }
            // Both branches end here, so every returned view scales to fill its bounds, cropping
            // any overflow, over a see-through background.
            img.BackgroundColor = Xamarin.Forms.Color.Transparent;
            img.Aspect = Xamarin.Forms.Aspect.AspectFill;
            return img;
        }
    }
}
