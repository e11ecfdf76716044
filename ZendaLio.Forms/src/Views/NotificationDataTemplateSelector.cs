/*
 * Picks the layout for each notification row. Acknowledgement notifications get the view without
 * profile pictures, and every other item gets the view with them. Both templates are created once
 * per selector, and the same two instances are returned on every call.
 */
using ZendaLio.Portable.ViewModels;
using ZendaLio.Forms.Views.Notification;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    public class NotificationDataTemplateSelector : DataTemplateSelector
    {
        DataTemplate _noPicsTemplate = new DataTemplate(typeof(NotificationViewWithoutProfilePictures));

        DataTemplate _picsTemplate = new DataTemplate(typeof(NotificationViewWithProfilePictures));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The cast throws if the list holds anything other than a
            // NotificationGroupingViewModel.
            var notificationGroupingViewModel = (NotificationGroupingViewModel)item;

            if(notificationGroupingViewModel.IsAcknowledgementNotification)
            {
                return _noPicsTemplate;
            }

            return _picsTemplate;
        }
    }
}
