/*
 * Declares one list row: featured image, date as a string, read-only layout and content type,
 * title, and a Cleanup call.
 */
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels
{
    public interface IListItemViewModel
    {
        ImageViewModel FeaturedImage { get; set; }
        string FriendlyDate { get; set; }
        LayoutType Layout { get; }
        ContentType ItemContentType { get; }
        string Title { get; set; }
        void Cleanup();
    }
}
