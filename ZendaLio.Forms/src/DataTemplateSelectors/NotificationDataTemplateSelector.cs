/*
 * Picks the notification row template: items that are not authorless get the view with profile
 * pictures, and authorless ones get the view without.
 */
using ZendaLio.Forms.Views;
using ZendaLio.Forms.Views.Notification;
using ZendaLio.Portable.ViewModels.Notification;
using Xamarin.Forms;

namespace ZendaLio.Forms.DataTemplateSelectors
{
    public class NotificationDataTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _noPicsTemplate = new DataTemplate(typeof(NotificationViewWithoutProfilePictures));
        private DataTemplate _picsTemplate = new DataTemplate(typeof(NotificationViewWithProfilePictures));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // This is a direct cast, so an item that is not a NotificationGroupingViewModel throws
            // InvalidCastException.
            return !((NotificationGroupingViewModel)item).IsAuthorlessNotification ? _picsTemplate : _noPicsTemplate;
        }
    }
}
