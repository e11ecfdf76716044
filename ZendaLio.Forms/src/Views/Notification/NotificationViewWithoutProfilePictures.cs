using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Notification
{
    /// <summary>
    /// Notification card for notifications that have no author to show (acknowledgements, planner
    /// and locker notices): the text, the type icon and the date, with no profile pictures.
    /// </summary>
    public class NotificationViewWithoutProfilePictures : NotificationView
    {
        protected override Rectangle GetLabelBounds()
        {
            // Width 1 is proportional (full width) because of WidthProportional.
            return new Rectangle(0, 0, 1, 43);
        }

        protected override Thickness GetLabelMargins()
        {
            return new Thickness(0);
        }

        protected override Rectangle GetFriendlyDateLabelBounds()
        {
            return new Rectangle(17, 45, -1, 15);
        }

        protected override Rectangle GetNotificationTypeIconBounds()
        {
            return new Rectangle(0, 47, 12, 12);
        }

        protected override AbsoluteLayout GetFrameContent()
        {
            return new AbsoluteLayout
            {
                IsClippedToBounds = true,
                Children =
                {
                    DisplayTextLabel,
                    NotificationTypeIcon,
                    FriendlyDateLabel,
                }
            };
        }
    }
}
