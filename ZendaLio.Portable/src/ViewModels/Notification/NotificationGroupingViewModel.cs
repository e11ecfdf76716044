/*
 * Represents one row in a notification list that may group several alerts of one type. It holds
 * the related content, authors, comments, links and the command run when the row is tapped.
 * DisplayText builds the row text once from Type, IsMultiple, DisplayName, Text and Text1 through
 * NotificationTypeToText, then keeps it. Read and MostRecentNotificationTime are generated from
 * the annotated fields. Equality and hashing consider only FirstAlert, SecondAlert and GroupCount.
 */
using System;
using System.Collections.Generic;
using Akavache;
using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Locker;
using ZendaLio.Portable.Models.Notification;
using UserProfile = ZendaLio.Portable.Models.UserProfile;
using GeneralStrings = ZendaLio.Portable.Localisation.General;
using System.Windows.Input;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models.Planner;

namespace ZendaLio.Portable.ViewModels.Notification
{
    using Content = ZendaLio.Portable.Models.Content;
    public sealed partial class NotificationGroupingViewModel : BaseViewModel
    {
        private readonly ILocalisationService _localisationService;

        [ObservableProperty] private bool _read;
        /// <summary>
        /// The generated MostRecentNotificationTime setter also raises FriendlyDate, which formats
        /// this field.
        /// </summary>
        [ObservableProperty, NotifyPropertyChangedFor(nameof(FriendlyDate))]
        private DateTimeOffset _mostRecentNotificationTime;

        /// <summary>
        /// This is "cached" so that this notification grouping will display the with the notification text the very first time this object it generated.
        /// This is because when new client notifications are fetched and added to the list, we don't want this grouping to display new or different values.
        /// </summary>
        private string _displayText;

        public NotificationGroupingViewModel(ILocalisationService localisationService) => _localisationService = localisationService;

        public EventResource EventResource { get; init; }
        public NotificationType Type { get; init; }
        public int GroupCount { get; init; }
        public bool IsMultiple { get; init; }
        public bool IsAuthorlessNotification { get; init; }

        public string Text { get; set; }
        public string Text1 { get; set; }
        public string DisplayName { get; set; }
        public string FriendlyDate => _localisationService.GetFriendlyDate(_mostRecentNotificationTime);

        /// <summary>
        /// These four types carry the event title inside their localised type text, so DisplayText
        /// uses that text alone for them.
        /// </summary>
        private bool IsPlannerNotification => Type == NotificationType.PlannerEventCreated
            || Type == NotificationType.PlannerEventCancelled
            || Type == NotificationType.PlannerEventReplyApproved
            || Type == NotificationType.PlannerEventReplyDeclined;

        public string DisplayText
        {
            get
            {
                // Built on the first read, not at construction, so DisplayName, Text and Text1
                // must already be set when a binding first asks for it.
                if (_displayText is null)
                {
                    // Branch order matters. Grouped notifications of any type but Recognition take
                    // the template first, while a grouped Recognition falls through to the later
                    // branches.
                    if (IsMultiple && Type != NotificationType.Recognition)
                    {
                        // The display name, type text, Text and Text1 are passed as template
                        // arguments, and line breaks are removed from the result.
                        _displayText = _localisationService.Get(Notifications.Have, DisplayName, NotificationTypeToText(Type), Text, Text1)?.Replace(System.Environment.NewLine, string.Empty);
                    }
                    else if (!IsPlannerNotification && !string.IsNullOrEmpty(DisplayName) && !string.IsNullOrEmpty(Text))
                    {
                        // Example: DisplayName "Team", type Comment, Text "hello" and Text1 null
                        // give the name, the replied-to-comment text and "hello", followed by a
                        // trailing space, since Text1 is interpolated even when empty.
                        _displayText = $"{DisplayName} {NotificationTypeToText(Type)} {Text} {Text1}"?.Replace(System.Environment.NewLine, string.Empty);
                    }
                    else if (IsPlannerNotification || Type != NotificationType.LockerPasscodeSetupReady && !string.IsNullOrEmpty(Text1))
                    {
                        _displayText = NotificationTypeToText(Type);
                    }
                    else
                    {
                        // Reached for LockerPasscodeSetupReady or when Text1 is empty, falling
                        // back to the raw Text.
                        _displayText = Text;
                    }
                }

                return _displayText;
            }
        }

        public Content Content { get; init; }
        public Content ParentContent { get; init; }
        public UserProfile CreatedBy1 { get; init; }
        public UserProfile CreatedBy2 { get; init; }
        public SocialComment Comment { get; init; }
        public SocialComment FocusComment { get; init; }
        public NotificationAlert FirstAlert { get; init; }
        public NotificationAlert SecondAlert { get; init; }
        public LockerFile FocusLockerFile { get; set; }

        public ICommand NavigateForNotificationCommand { get; init; }

        public IList<NotificationLinkResource> Links { get; init; }

        /// <summary>
        /// Types not listed map to an empty string, which leaves only the other parts in the
        /// composed texts.
        /// </summary>
        private string NotificationTypeToText(NotificationType type)
        {
            switch (type)
            {
                case NotificationType.Comment:
                    return _localisationService.Get(Notifications.RepliedToYourComment);
                case NotificationType.CommentLike:
                    return _localisationService.Get(Notifications.LikedYourComment);
                case NotificationType.UserGeneratedContent:
                    return _localisationService.Get(GeneralStrings.Posted);
                case NotificationType.PlannerEventCreated:
                    // A null EventResource passes a null title into the localised template.
                    return _localisationService.Get(Notifications.PlannerEvent, EventResource?.Title);
                case NotificationType.PlannerEventCancelled:
                    return _localisationService.Get(Notifications.PlannerEventCancelled, EventResource?.Title);
                case NotificationType.PlannerEventReplyApproved:
                    return _localisationService.Get(Notifications.PlannerEventApproved, EventResource?.Title);
                case NotificationType.PlannerEventReplyDeclined:
                    return _localisationService.Get(Notifications.PlannerEventDeclined, EventResource?.Title);
                case NotificationType.AcknowledgementCompetition:
                    // The three acknowledgement types append Text1 directly, with no separator.
                    return _localisationService.Get(Notifications.ANewCompetitionHasBeenPosted) + Text1;
                case NotificationType.AcknowledgementCompliance:
                    return _localisationService.Get(Notifications.ANewPostRequiresYourAttention) + Text1;
                case NotificationType.AcknowledgementEvent:
                    return _localisationService.Get(Notifications.ANewEventHasBeenPosted) + Text1;
                case NotificationType.CommentAtMention:
                    return _localisationService.Get(Notifications.MentionedYouInAComment);
                default:
                    return string.Empty;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            return obj is NotificationGroupingViewModel viewModel && Equals(viewModel);
        }

        /// <summary>
        /// Text, type, dates and links are ignored, so two groupings with the same two alerts and
        /// count are equal even if their display differs.
        /// </summary>
        public bool Equals(NotificationGroupingViewModel viewModel)
        {
            return viewModel.FirstAlert == FirstAlert
                && viewModel.SecondAlert == SecondAlert
                && viewModel.GroupCount == GroupCount;
        }

        public static bool operator ==(NotificationGroupingViewModel a, NotificationGroupingViewModel b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a is null || b is null)
            {
                return false;
            }

            // Nulls and identical references are settled before the typed Equals runs, because
            // that method reads members of its argument.
            return a.Equals(b);
        }

        public static bool operator !=(NotificationGroupingViewModel a, NotificationGroupingViewModel b) => !(a == b);

        public override int GetHashCode()
        {
            unchecked
            {
                // Same multiply-then-XOR mixing over the three fields the typed Equals compares,
                // so equal groupings hash alike.
                var hash = (int)2166136261;
                hash = (hash * 16777619) ^ (FirstAlert != null ? FirstAlert.GetHashCode() : 0);
                hash = (hash * 16777619) ^ (SecondAlert != null ? SecondAlert.GetHashCode() : 0);
                hash = (hash * 16777619) ^ (GroupCount != null ? GroupCount.GetHashCode() : 0);
                return hash;
            }
        }
    }
}
