/*
 * Builds the formatted body for a social comment view model. The comment body is styled as main
 * text and is followed by a smaller, lighter " (edited)" suffix when the underlying comment has a
 * modified date. Styles are read from the application resources by key on every call, and the
 * conversion is one-way.
 */
namespace ZendaLio.Forms.ValueConverters
{
    using System;
    using System.Globalization;

    using ZendaLio.Portable.ViewModels.Social;

    using Xamarin.Forms;

    /// <summary>
    /// Creates the comment body from a <see cref="SocialCommentViewModel"/>.
    /// </summary>
    public class SocialCommentViewModelToFormattedStringBodyConverter : IValueConverter
    {
        #region Public Methods and Operators

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var comment = value as SocialCommentViewModel;
            // Null or a value of another type returns null instead of a formatted string.
            if (comment == null)
            {
                return null;
            }

            // This span is built once and shared by both return paths, so the body always comes
            // first with the same style.
            var span = new Span
                           {
                               Text = comment.Body,
                               ForegroundColor = Application.Current.Resources.Get<Color>("MainTextColor"),
                               FontSize = Application.Current.Resources.Get<int>("CommentPrimaryTextSize"),
                               FontFamily = Application.Current.Resources.Get<OnPlatform<string>>("Lato")
                           };
            // comment.Comment is read without a null check, so the view model must wrap a comment.
            // Any modified date, whatever its value, marks the comment as edited.
            if (comment.Comment.ModifiedDate.HasValue)
            {
                var formattedString = new FormattedString();
                formattedString.Spans.Add(span);
                formattedString.Spans.Add(
                    new Span
                        {
                            Text = " (edited)",
                            ForegroundColor =
                                Application.Current.Resources.Get<Color>("LightTextColor"),
                            FontSize =
                                Application.Current.Resources.Get<int>("CommentSecondaryTextSize"),
                            FontFamily =
                                Application.Current.Resources.Get<OnPlatform<string>>("Lato")
                        });
                return formattedString;
            }

            var formattedString2 = new FormattedString();
            formattedString2.Spans.Add(span);
            return formattedString2;
        }

        /// <summary>
        /// Converting back always throws, so this converter works only with one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
