using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    public class NotificationDataTemplateSelector : DataTemplateSelector
    {
        DataTemplate _noPicsTemplate;

        DataTemplate _picsTemplate;

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The cast throws if the list holds anything other than a
            // NotificationGroupingViewModel; both templates must be assigned or null is returned.
            var notificationGroupingViewModel = (NotificationGroupingViewModel)item;

            if(notificationGroupingViewModel.IsAcknowledgementNotification)
            {
                return _noPicsTemplate;
            }

            return _picsTemplate;
        }
    }
}
