/*
 * Picks the view used to show each item in a paginated list. Xamarin.Forms calls OnSelectTemplate
 * with the item, and the method switches on the item's Layout to return one of ten prebuilt
 * templates. Anything it cannot match gets the small template. The method never returns null.
 */
using ZendaLio.Forms.Views.ListItemViews;
using ZendaLio.Forms.Views.ListItemViews.Feed;
using ZendaLio.Forms.Views.ListItemViews.Gallery;
using ZendaLio.Forms.Views.ListItemViews.Headline;
using ZendaLio.Forms.Views;
using ZendaLio.Forms.Views.ListItemViews.Medium;
using ZendaLio.Forms.Views.ListItemViews.MiniPolaroid;
using ZendaLio.Forms.Views.ListItemViews.Polaroid;
using ZendaLio.Forms.Views.ListItemViews.Square;
using ZendaLio.Forms.Views.Search;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

namespace ZendaLio.Forms.DataTemplateSelectors
{
    /// <summary>
    /// Maps a list item's Layout to a template. Each template is created once per selector and
    /// shared by every item it selects for.
    /// </summary>
    public class PaginatedListItemDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each template holds only a view type, so Forms builds a new view instance from it for
        /// each cell. The template objects themselves are shared, which lets a list keep recycling
        /// cells by template and avoids creating a new template on every call.
        /// </summary>
        DataTemplate _smallTemplate = new DataTemplate(typeof(SmallListItemView));
        DataTemplate _mediumTemplate = new DataTemplate(typeof(MediumListItemView));
        DataTemplate _feedColumnTemplate = new DataTemplate(typeof(FeedListItemView));
        DataTemplate _letterboxTemplate = new DataTemplate(typeof(LetterboxListItemView));
        DataTemplate _largeMagTemplate = new DataTemplate(typeof(LargeMagAuthorlessItemView));
        DataTemplate _twoColumnTemplate = new DataTemplate(typeof(TwoColumnListItemView));
        DataTemplate _miniPolaroidTemplate = new DataTemplate(typeof(MiniPolaroidAuthorlessItemView));
        DataTemplate _galleryTemplate = new DataTemplate(typeof(GalleryListItemView));
        DataTemplate _headlineTemplate = new DataTemplate(typeof(HeadlineListItemView));
        DataTemplate _contentSearchResultTemplate = new DataTemplate(typeof(ContentSearchResultView));

        /// <summary>
        /// The container argument is ignored, so the choice depends only on the item. For example,
        /// an item whose Layout is TripleColumn gets _twoColumnTemplate, the same object a
        /// DualColumn item gets.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A null item fails this type test, so it falls through to the small template rather
            // than throwing.
            if (item is IListItemViewModel listItemViewModel)
            {
                switch (listItemViewModel.Layout)
                {
                    case LayoutType.Small:
                        {
                            return _smallTemplate;
                        }
                    case LayoutType.Medium:
                        {
                            return _mediumTemplate;
                        }
                    // DualColumn and TripleColumn share the same template.
                    case LayoutType.DualColumn:
                    case LayoutType.TripleColumn:
                        {
                            return _twoColumnTemplate;
                        }
                    case LayoutType.LargeMag:
                        {
                            return _largeMagTemplate;
                        }
                    case LayoutType.FeedColumn:
                        {
                            return _feedColumnTemplate;
                        }
                    case LayoutType.Gallery:
                        {
                            return _galleryTemplate;
                        }
                    case LayoutType.Letterbox:
                        {
                            return _letterboxTemplate;
                        }
                    case LayoutType.MiniPolaroid:
                        {
                            return _miniPolaroidTemplate;
                        }
                    // This layout is the only one that maps to the headline view.
                    case LayoutType.SmallHeadlineNoImage:
                        {
                            return _headlineTemplate;
                        }
                    // Search results use a view from the Search namespace, but they are still
                    // chosen through the same Layout switch.
                    case LayoutType.ContentSearchResult:
                        {
                            return _contentSearchResultTemplate;
                        }
                }
            }        

            // Items that aren't IListItemViewModel fall back to the small template, as do layouts
            // with no case above. A new LayoutType will show as small until a case is added.
            return _smallTemplate;
        }
    }
}
