/*
 * Chooses the carousel template: the video view when the item is a content preview with a non-null
 * Video, otherwise the image view, also for null or other item types.
 */
using ZendaLio.Forms.Views.ListItemViews.Hero;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.Forms;

namespace ZendaLio.Forms.DataTemplateSelectors
{
    public sealed class HeroCarouselDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each template is built once per selector and returned for every matching item.
        /// </summary>
        readonly DataTemplate _heroImageView
            = new DataTemplate(typeof(HeroImageView));

        readonly DataTemplate _heroVideoView
            = new DataTemplate(typeof(HeroVideoView));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var previewItem = item as IContentPreviewItemViewModel;
            return previewItem?.Video != null ? _heroVideoView : _heroImageView;
        }
    }
}
