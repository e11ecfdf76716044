/*
 * Navigable widget for a file, with its content address, title, featured image and the file
 * itself.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models.Widgets
{
    public class FileWidget : Widget, INavigationWidget
    {
        public string ContentUrl { get; set; }

        public string Title { get; set; }

        public Image FeaturedImage { get; set; }

        public File File { get; set; }
    }
}
