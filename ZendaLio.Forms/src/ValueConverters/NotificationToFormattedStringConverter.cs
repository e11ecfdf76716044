/*
 * Turns a notification grouping view model into a three-span formatted line for a label: the
 * display name in bold, a verb phrase chosen by notification type and count, and the notification
 * text in curly quotes. Each span's colour, font family and size are read from the application
 * resources by fixed keys on every conversion. Any value that is not a
 * NotificationGroupingViewModel yields null.
 */
namespace ZendaLio.Forms.ValueConverters
{
    using System;
    using System.Globalization;

    using ZendaLio.Portable.ViewModels;
    using ZendaLio.Portable.ViewModels.Notification;

    using Xamarin.Forms;

    public class NotificationToFormattedStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var notification = value as NotificationGroupingViewModel;

            // Null or a value of any other type gives null rather than an empty formatted string,
            // so the bound label gets no text.
            if (notification == null)
            {
                return null;
            }

            var formattedString = new FormattedString();
            formattedString.Spans.Add(
                new Span
                    {
                        Text = notification.DisplayName + " ",
                        ForegroundColor = Application.Current.Resources.Get<Color>("MainTextColor"),
                        FontFamily = Application.Current.Resources.Get<OnPlatform<string>>("LatoBold"),
                        FontSize = Application.Current.Resources.Get<int>("CommentPrimaryTextSize"),
                    });
            // Example: a grouped comment-like gives "have liked your comment: ", and a single
            // reply gives "replied to your comment: ". Any other type gives a single space, so two
            // spaces follow the name.
            formattedString.Spans.Add(
                new Span
                {
                    Text = (notification.IsMultiple ? "have " : "") + (notification.Type == Portable.Models.Notification.NotificationType.CommentLike ? "liked your comment: " :
                                                        notification.Type == Portable.Models.Notification.NotificationType.Comment ? "replied to your comment: " : " "),
                    ForegroundColor = Application.Current.Resources.Get<Color>("MainTextColor"),
                    FontFamily = Application.Current.Resources.Get<OnPlatform<string>>("Lato"),
                    FontSize = Application.Current.Resources.Get<int>("CommentPrimaryTextSize"),
                });
            formattedString.Spans.Add(
                new Span
                    {
                        Text = $"“{notification?.Text}”",
                        ForegroundColor = Application.Current.Resources.Get<Color>("MainTextColor"),
                        FontFamily = Application.Current.Resources.Get<OnPlatform<string>>("Lato"),
                        FontSize = Application.Current.Resources.Get<int>("CommentPrimaryTextSize"),
                    });
            return formattedString;
        }

        /// <summary>
        /// Only one-way bindings work with this converter, because converting back always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
