/*
 * Navigable link widget pointing at content by numeric id and address, with a title and a featured
 * image given as a string.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models.Widgets
{
    public class LinkWidget : Widget, INavigationWidget
    {
        public int ContentId { get; set; }

        public string ContentUrl { get; set; }

        public string Title { get; set; }

        public string FeaturedImage { get; set; }
    }
}
