/*
 * A list item for one RSS entry, with its content type set to Web when it is constructed.
 */
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Content
{
    public class RssItemViewModel : ListItemViewModel
    {
        public RssItemViewModel(ILocalisationStore localisationStore) : base(localisationStore)
        {
            this.ItemContentType = ContentType.Web;
        }
    }
}
