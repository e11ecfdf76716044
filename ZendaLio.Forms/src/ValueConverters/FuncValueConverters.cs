using System;
using System.Collections;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using ZendaLio.Forms.Extensions;
using ZendaLio.Forms.Views;
using ZendaLio.Portable;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// One-way converters for bindings made in code.
    /// </summary>
    public static class FuncValueConverters
    {
        public static readonly IValueConverter BooleanNegation = new FuncConverter<bool, bool>(value => !value);

        /// <summary>
        /// Any value but null counts, so it also tells whether a command is set.
        /// </summary>
        public static readonly IValueConverter StringIsNotNullConverter = new FuncConverter<object, bool>(value => value != null);

        public static readonly IValueConverter BackgroundColorHexToTextColorConverter =
            new FuncConverter<string, Color>(hex => ColorExtensions.FromColorOrHex(hex).IsLight() ? Color.Black : Color.White);

        public static readonly IValueConverter BackgroundColorHexToViewThemeConverter =
            new FuncConverter<string, ViewTheme>(hex => ColorExtensions.FromColorOrHex(hex).IsLight() ? ViewTheme.Dark : ViewTheme.Light);

        public static readonly IValueConverter CommentStatusToIsDeletedFromThread =
            new FuncConverter<CommentStatuses, bool>(status => status == CommentStatuses.DeletedFromThread);

        public static readonly IValueConverter CommentStatusToIsNotDeletedFromThread =
            new FuncConverter<CommentStatuses, bool>(status => status != CommentStatuses.DeletedFromThread);

        /// <summary>
        /// True when there is at least one reply to show.
        /// </summary>
        public static readonly IValueConverter RepliesCountOverMinimum = new FuncConverter<ICollection, bool>(replies => replies?.Count > 0);

        public static readonly IValueConverter ToFriendlyDate = new FuncConverter<DateTimeOffset?, string>(date => date?.ToFriendlyDate());

        /// <summary>
        /// "1 Like" or "3 Likes"; empty when there are none.
        /// </summary>
        public static readonly IValueConverter TotalLikesToText = new FuncConverter<int?, string>(totalLikes =>
            (totalLikes ?? 0) <= 0 ? string.Empty : $"{totalLikes} {Localise(totalLikes == 1 ? General.Like : General.likes)}");

        /// <summary>
        /// "View 1 Reply" or "View 3 Replies"; empty when there are none.
        /// </summary>
        public static readonly IValueConverter TotalRepliesToViewRepliesText = new FuncConverter<int?, string>(totalReplies =>
            (totalReplies ?? 0) <= 0 ? string.Empty : $"{Localise(General.View)} {totalReplies} {Localise(totalReplies == 1 ? General.reply : General.replies)}");

        static string Localise(Enum key) => Container.Instance?.Retrieve<ILocalisationStore>()?.Get(key) ?? key.ToString();
    }
}
