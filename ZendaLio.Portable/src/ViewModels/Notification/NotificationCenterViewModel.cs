/*
 * Drives a notification list screen for one app, identified by a GUID set through Init.
 * InitialLoad starts an unread-count query, then hands off to the paginated base class, which
 * calls LoadItems for each page. LoadItems fetches a page of alert groupings, drops unsupported
 * types, and passes the rest on; Map turns each grouping into a row view model with display text.
 * Tapping a row marks its alerts read and then routes by notification type. Mark-all-read asks for
 * confirmation first, calls the API, reloads, and refreshes the app badge.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Notification;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.ViewModels.Planner;

namespace ZendaLio.Portable.ViewModels.Notification
{
    using General = ZendaLio.Portable.Localisation.General;
    public sealed partial class NotificationCenterViewModel : PaginatedViewModel<NotificationResponseItems, NotificationAlertGrouping, NotificationGroupingViewModel>, IBaseViewModel<NotificationCenterNavParams>
    {
        readonly IBadgeIconPushHandler _pushHandler;
        readonly INavigationService _navigationService;
        readonly ILocalisationService _localisationService;
        readonly ITabApiService _apiService;
        readonly ILockerAuthService _lockerAuthService;
        readonly IAlertService _alertService;

        /// <summary>
        /// Backs HasUnreadNotifications, so a change here also raises a change for that property
        /// and, through OnUnreadNotificationsCountChanged, re-checks whether the mark-all command
        /// can run.
        /// </summary>
        [ObservableProperty, NotifyPropertyChangedFor(nameof(HasUnreadNotifications))] int _unreadNotificationsCount;
        [ObservableProperty] string _noNotificationTitle;
        [ObservableProperty] string _noNotificationExplanation;
        [ObservableProperty] string _markAllAsReadButtonText;
        /// <summary>
        /// Created in the constructor with HasUnreadNotifications as its can-execute check, so it
        /// stays disabled while the count is zero.
        /// </summary>
        [ObservableProperty] IChangeableAsyncCommand _markAllNotificationsAsReadCommand;
        /// <summary>
        /// Every row from Map gets this same command instance, so each tap comes back here with the
        /// tapped row as the parameter.
        /// </summary>
        [ObservableProperty] IChangeableAsyncCommand _navigateForNotificationCommand;

        /// <summary>
        /// Stays at its default value until Init is called; LoadItems, InitialLoad and the content
        /// URLs all read it.
        /// </summary>
        Guid _appGuid;
        /// <summary>
        /// These strings are looked up once in the constructor and reused for the confirmation
        /// alert and the mark-all button label.
        /// </summary>
        string _alertTitle;
        string _destructiveText;
        string _confirmationText;
        string _markAllAsReadText;
        string _allCaughtUpText;

        public NotificationCenterViewModel(
            ITabApiService apiService,
            INavigationService navigationService,
            IChangeableCommandFactory commandFactory,
            IInsightsService insightsService,
            IBadgeIconPushHandler pushHandler,
            ILocalisationService localisationService,
            ILockerAuthService lockerAuthService,
            IAlertService alertService,
            IMainThreadService mainThreadService)

            : base(commandFactory, insightsService, mainThreadService)
        {
            _apiService = apiService;
            _pushHandler = pushHandler;
            _localisationService = localisationService;
            _navigationService = navigationService;
            _localisationService = localisationService;
            _lockerAuthService = lockerAuthService;
            _alertService = alertService;

            _alertTitle = _localisationService.Get(General.MarkAllNotificationsAsRead);
            _destructiveText = _localisationService.Get(General.Cancel);
            _confirmationText = _localisationService.Get(General.Ok);
            _markAllAsReadText = _localisationService.Get(General.MarkAllAsRead);
            // The button label starts as the "all caught up" text and only switches to "mark all
            // as read" once InitialLoad gets an unread count above zero.
            _allCaughtUpText = MarkAllAsReadButtonText = _localisationService.Get(General.AllCaughtUp);

            Title = _localisationService.Get(General.Notifications);
            NoNotificationTitle = _localisationService.Get(Notifications.ThisIsWhereYoullFindYourNotifications);
            NoNotificationExplanation = _localisationService.Get(Notifications.GoFindSomeInterestingPostsAndAddYourThoughts);

            MarkAllNotificationsAsReadCommand = commandFactory.CreateAsync(MarkAllNotificationsAsRead, () => HasUnreadNotifications);
            // The parameter is cast with as, so anything that isn't a
            // NotificationGroupingViewModel arrives as null; the can-execute check is always true.
            NavigateForNotificationCommand = commandFactory.CreateAsync(notification => NavigateForNotification(notification as NotificationGroupingViewModel), notification => true);
        }

        public bool HasUnreadNotifications => UnreadNotificationsCount > 0;

        /// <summary>
        /// The null-conditional covers a count change that lands before the constructor has
        /// assigned the command.
        /// </summary>
        partial void OnUnreadNotificationsCountChanged(int value) => MarkAllNotificationsAsReadCommand?.ChangeCanExecute();

        /// <summary>
        /// Prefers the first alert's event resource and falls back to the second; the result is
        /// null when neither alert has one.
        /// </summary>
        EventResource EventResourceFromGrouping(NotificationAlertGrouping grouping) => grouping.FirstAlert?.EventResource ?? grouping.SecondAlert?.EventResource;

        /// <summary>
        /// Copies fields from the grouping onto a row view model and then sets Text or Text1 for
        /// each supported type. Per-person fields come from FirstAlert only when GroupCount is at
        /// least 1, and CreatedBy2 only when it is at least 2.
        /// </summary>
        protected override NotificationGroupingViewModel Map(NotificationAlertGrouping grouping, int index)
        {
            // DisplayName is null for authorless and Recognition types. Otherwise, with GroupCount
            // 3 and ArePreviousUnreads false, it is the XPeople text given "3"; if
            // ArePreviousUnreads were true it would be the MorePeople text. With GroupCount 1 it
            // is the first alert author's display name, and with 0 it is null.
            var notificationGroup = new NotificationGroupingViewModel(_localisationService)
            {
                EventResource = EventResourceFromGrouping(grouping),
                FirstAlert = grouping.FirstAlert,
                SecondAlert = grouping.SecondAlert,
                CreatedBy1 = grouping.GroupCount > 0 ? grouping.FirstAlert?.CreatedBy ?? null : null,
                CreatedBy2 = grouping.GroupCount > 1 ? grouping.SecondAlert?.CreatedBy ?? null : null,
                Comment = grouping.GroupCount > 0 ? grouping.FirstAlert?.Comment ?? null : null,
                FocusComment = grouping.GroupCount > 0 ? grouping.FirstAlert?.FocusComment ?? null : null,
                MostRecentNotificationTime = grouping.MostRecentDateTime,
                IsMultiple = grouping.GroupCount > 1 && !IsAuthorlessNotification(grouping.Type),
                Read = grouping.ReadStatus,
                Type = grouping.Type,
                NavigateForNotificationCommand = NavigateForNotificationCommand,
                Links = grouping.Links,
                Content = grouping.GroupCount > 0 ? grouping.FirstAlert?.Content ?? null : null,
                ParentContent = grouping.GroupCount > 0 ? grouping.FirstAlert?.ParentContent ?? null : null,
                IsAuthorlessNotification = IsAuthorlessNotification(grouping.Type),
                FocusLockerFile = grouping.GroupCount > 0 ? grouping.FirstAlert?.LockerFile ?? null : null,
                DisplayName = IsAuthorlessNotification(grouping.Type) || grouping.Type == NotificationType.Recognition ? null : grouping.GroupCount > 1 ?
                              !grouping.ArePreviousUnreads ? _localisationService.Get(General.XPeople, grouping.GroupCount.ToString())
                              : _localisationService.Get(General.MorePeople, grouping.GroupCount.ToString())
                              : grouping.GroupCount > 0 ? grouping.FirstAlert?.CreatedBy?.DisplayName ?? null : null
            };

            // Types without a case here keep Text and Text1 unset. LoadItems already filters out
            // types outside its own list, so rows reaching this switch are of a listed type.
            switch (grouping.Type)
            {
                case NotificationType.Comment:
                case NotificationType.CommentLike:
                case NotificationType.CommentAtMention:
                case NotificationType.PushFromPage:
                    // The grouping's own text is shown inside curly quotation marks.
                    notificationGroup.Text = $"“{grouping.Text}”";
                    break;
                case NotificationType.UserGeneratedContent:
                    // For a single item the text is the quoted content title, then the "to" text
                    // and a trailing space. For example, one post titled Plans gives “Plans”
                    // followed by the "to" text. For a group, only the "to" text is shown. In both
                    // cases Text1 carries the parent content's title.
                    notificationGroup.Text = grouping.GroupCount > 1 ?
                        _localisationService.Get(General.To) : $"“{grouping.FirstAlert?.Content?.Title ?? string.Empty}” {_localisationService.Get(General.To)} ";

                    notificationGroup.Text1 = grouping.FirstAlert?.ParentContent?.Title ?? string.Empty;
                    break;
                case NotificationType.AcknowledgementCompetition:
                case NotificationType.AcknowledgementCompliance:
                case NotificationType.AcknowledgementEvent:
                    notificationGroup.Text1 = grouping.FirstAlert?.Content?.Title ?? string.Empty;
                    break;
                case NotificationType.Recognition:
                    // Uses the first alert's author name, falling back to the second alert's
                    // author name.
                    notificationGroup.Text = _localisationService.Get(Notifications.YouHaveBeenThankedBy, grouping.FirstAlert?.CreatedBy?.DisplayName ?? grouping.SecondAlert?.CreatedBy?.DisplayName);
                    break;
                case NotificationType.LockerNewFileAdded:
                    // Falls back to the grouping's text when the first alert has no locker file
                    // name.
                    notificationGroup.Text = _localisationService.Get(Localisation.Locker.NewFileInLocker, grouping.FirstAlert?.LockerFile?.FileName ?? grouping.Text);
                    break;
                case NotificationType.LockerPasscodeSetupReady:
                    notificationGroup.Text = _localisationService.Get(Localisation.Locker.SetupIsReady);
                    break;
                case NotificationType.PlannerEventReplyApproved:
                    // The event title comes from the first or second alert's event resource, as
                    // picked by EventResourceFromGrouping.
                    notificationGroup.Text = _localisationService.Get(Notifications.PlannerEventApproved, EventResourceFromGrouping(grouping).Title);
                    break;
                case NotificationType.PlannerEventReplyDeclined:
                    notificationGroup.Text = _localisationService.Get(Notifications.PlannerEventDeclined, EventResourceFromGrouping(grouping).Title);
                    break;
                case NotificationType.PlannerEventCancelled:
                    notificationGroup.Text = _localisationService.Get(Notifications.PlannerEventCancelled, EventResourceFromGrouping(grouping).Title);
                    break;
                case NotificationType.PlannerEventCreated:
                    notificationGroup.Text = _localisationService.Get(Notifications.PlannerEvent, EventResourceFromGrouping(grouping).Title);
                    break;
            }

            return notificationGroup;
        }

        /// <summary>
        /// The unread-count subscription is started but not awaited, so base.InitialLoad runs at
        /// the same time and the count can arrive before or after the list.
        /// </summary>
        public override async Task InitialLoad(CancellationToken? cancellationToken = null)
        {
            // TakeLast(1) uses only the last value the query emits. The empty error handler
            // ignores failures, so the count and the button label keep their previous values when
            // the query fails.
            _apiService.GetUnreadGroupCount(_appGuid)
                       .TakeLast(1)
                       .Subscribe(x =>
                       {
                           UnreadNotificationsCount = x.UnreadGroupCount;
                           MarkAllAsReadButtonText = UnreadNotificationsCount > 0 ? _markAllAsReadText : _allCaughtUpText;
                       },
                       _ => { });

            await base.InitialLoad(cancellationToken);
        }

        /// <summary>
        /// Runs on the thread pool. The returned task ends when the last response has been
        /// processed and OnItemsUpdated has finished with it, because Select yields a task per
        /// response, Concat awaits those in order, and ToTask completes with the final one.
        /// </summary>
        protected override Task LoadItems(CancellationToken? cancellationToken = null) => Task.Run(() =>
               _apiService.GetNotificationAlertsForApp(_appGuid, Skip, Top)
                          .TakeLast(1)
                          .Select(response =>
                          {
                              var items = NotificationResponseItems.FromNotificationResponse(response);

                              // Null groupings and any type not listed below are removed before
                              // the page reaches OnItemsUpdated, so a page can yield fewer rows
                              // than Top.
                              var enumerable = items.Items.Where(g =>
                              {
                                  if (g == null) return false;
                                  switch (g.Type)
                                  {
                                      case NotificationType.Comment:
                                      case NotificationType.CommentLike:
                                      case NotificationType.CommentAtMention:
                                      case NotificationType.UserGeneratedContent:
                                      case NotificationType.AcknowledgementCompetition:
                                      case NotificationType.AcknowledgementCompliance:
                                      case NotificationType.AcknowledgementEvent:
                                      case NotificationType.Recognition:
                                      case NotificationType.PushFromPage:
                                      case NotificationType.LockerNewFileAdded:
                                      case NotificationType.LockerPasscodeSetupReady:
                                      case NotificationType.PlannerEventCreated:
                                      case NotificationType.PlannerEventCancelled:
                                      case NotificationType.PlannerEventReplyApproved:
                                      case NotificationType.PlannerEventReplyDeclined:
                                          return true;
                                      default:
                                          return false;
                                  }
                              });

                              // Materialised with ToList so the filter runs once, here on the
                              // background thread.
                              items.Items = enumerable.ToList();
                              // ContinueWith maps the finished update back to the response, so
                              // Concat emits the raw response after OnItemsUpdated has finished.
                              return OnItemsUpdated(items).ContinueWith(t => response);
                          })
                          .Concat()
                          .ToTask());

        public override IPresentationOptions GetPresentationOptions() => new PushNavigationPresentationOptions();

        /// <summary>
        /// Must run before InitialLoad. Until then lorbedor GUID is the default value and every API
        /// call uses it.
        /// </summary>
        public void Init(NotificationCenterNavParams navigationParams) => _appGuid = navigationParams.AppGuid;

        /// <summary>
        /// These types get no author name or multi-person grouping in Map. Comment, CommentLike,
        /// CommentAtMention, UserGeneratedContent and Recognition are the supported types not on
        /// this list.
        /// </summary>
        bool IsAuthorlessNotification(NotificationType type) => type == NotificationType.AcknowledgementCompetition ||
                                                                type == NotificationType.AcknowledgementCompliance ||
                                                                type == NotificationType.AcknowledgementEvent ||
                                                                type == NotificationType.PushFromPage ||
                                                                type == NotificationType.LockerNewFileAdded ||
                                                                type == NotificationType.PlannerEventReplyApproved ||
                                                                type == NotificationType.PlannerEventReplyDeclined ||
                                                                type == NotificationType.PlannerEventCreated ||
                                                                type == NotificationType.PlannerEventCancelled ||
                                                                type == NotificationType.LockerPasscodeSetupReady;

        /// <summary>
        /// Marks the row read locally before the API call, so the UI updates even if the call
        /// fails. Single needs exactly one link with this rel; with none or with several it throws,
        /// and neither the API call nor navigation happens.
        /// </summary>
        async Task NavigateForNotification(NotificationGroupingViewModel notification)
        {
            notification.Read = true;
            var link = notification.Links.Single(l => l.Rel == "NotificationMarkAsRead");

            await _apiService.MarkNotificationsAsRead(link.Href, link.HttpBody.NotificationReadIds);
            // The badge refresh is started without awaiting it, so navigation does not wait for
            // it.
            _pushHandler.UpdateBadgeIconForLoudPush().FireAndForgetSafeAsync();

            // Types not listed below are marked read but lead to no navigation.
            switch (notification.Type)
            {
                case NotificationType.Comment:
                case NotificationType.CommentLike:
                case NotificationType.CommentAtMention:
                    await NavigateForCommentLikeOrCommentReplyNotification(notification);
                    break;
                case NotificationType.UserGeneratedContent:
                case NotificationType.AcknowledgementCompetition:
                case NotificationType.AcknowledgementCompliance:
                case NotificationType.AcknowledgementEvent:
                case NotificationType.Recognition:
                case NotificationType.PushFromPage:
                    await NavigateToNotification(notification);
                    break;
                case NotificationType.PlannerEventCreated:
                case NotificationType.PlannerEventCancelled:
                case NotificationType.PlannerEventReplyApproved:
                case NotificationType.PlannerEventReplyDeclined:
                    await NavigateToPlannerEvent(notification);
                    break;
                case NotificationType.LockerNewFileAdded:
                    await NavigationToLockerFile(notification);
                    break;
                case NotificationType.LockerPasscodeSetupReady:
                    await NavigationToLocker();
                    break;
            }
        }

        /// <summary>
        /// Returns a completed task and does not navigate when the event resource or its id is
        /// null.
        /// </summary>
        Task NavigateToPlannerEvent(NotificationGroupingViewModel notification) => notification.EventResource?.Id == null ? Task.CompletedTask : _navigationService
                                                                                       .NavigateTo<PlannerEventDetailViewModel, PlannerEventDetailNavParams>(new PlannerEventDetailNavParams()
                                                                                       {
                                                                                           EventId = notification.EventResource.Id.Value
                                                                                       });

        /// <summary>
        /// Passes the focused locker file's id, or null when there is no row or no file, so the
        /// locker opens without a file in focus.
        /// </summary>
        Task NavigationToLockerFile(NotificationGroupingViewModel notification) => _lockerAuthService.NavigateToLocker(notification?.FocusLockerFile?.Id);

        Task NavigationToLocker() => _lockerAuthService.NavigateToLocker();

        Task NavigateForCommentLikeOrCommentReplyNotification(NotificationGroupingViewModel notification)
        {
            // Builds the content URL from the app GUID set by Init and the first alert's content
            // id. The focused comment is passed on as well, so the details screen can show that
            // comment.
            var url = new ContentUrl(_appGuid, notification.Content.Id).ToString();

            return _navigationService.NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams
            {
                ContentUrl = url,
                SocialComment = notification.FocusComment
            });
        }

        Task NavigateToNotification(NotificationGroupingViewModel notification)
        {
            // Grouped rows open the parent content and single rows open the content itself.
            // IsMultiple is set in Map only for non-authorless groupings with more than one alert.
            var url = notification.IsMultiple
                      ? new ContentUrl(_appGuid, notification.ParentContent.Id).ToString()
                      : new ContentUrl(_appGuid, notification.Content.Id).ToString();

            return _navigationService.NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams
            {
                ContentUrl = url,
            });
        }

        async Task MarkAllNotificationsAsRead()
        {
            // The second argument is the OK text and the third is the Cancel text; a false result
            // means the user cancelled, and nothing is changed.
            var result = await _alertService.DisplayStandardAlert(_alertTitle, _confirmationText, _destructiveText);
            if (!result) return;

            await _apiService.MarkAllNotificationsAsRead(_appGuid);
            // InitialLoad re-queries the unread count, which disables this command once the count
            // is zero, and reloads the list through the base class.
            await InitialLoad();

            // The badge is refreshed last and without awaiting, after the server has marked
            // everything read.
            _pushHandler.UpdateBadgeIconForLoudPush().FireAndForgetSafeAsync();
        }
    }
}
