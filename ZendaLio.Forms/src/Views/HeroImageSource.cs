using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Wraps the hero tile's URI source, so a renderer can tell hero images from other URI images.
    /// </summary>
    public sealed class HeroImageSource : ImageSource
    {
        public UriImageSource UriImageSource { get; set; }
    }
}
