using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

namespace ZendaLio.Forms.DataTemplateSelectors
{
    /// <summary>
    /// Maps a list item's Layout to one of the templates the list sets; other layouts, and items
    /// that are not list items, get the medium template.
    /// </summary>
    public class ListItemDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SmallListDataTemplate { get; set; }
        public DataTemplate MediumListDataTemplate { get; set; }
        public DataTemplate FeedListDataTemplate { get; set; }
        public DataTemplate LetterboxListDataTemplate { get; set; }
        public DataTemplate LargeMagDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch ((item as IListItemViewModel)?.Layout)
            {
                case LayoutType.Small:
                    return SmallListDataTemplate;
                case LayoutType.FeedColumn:
                    return FeedListDataTemplate;
                case LayoutType.Letterbox:
                    return LetterboxListDataTemplate;
                case LayoutType.LargeMag:
                    return LargeMagDataTemplate;
                default:
                    return MediumListDataTemplate;
            }
        }
    }
}
