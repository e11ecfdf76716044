/*
 * Declares the main server API, extending the shared file API. It covers sign-in by password,
 * refresh token or external login, and loading apps, content, builds, branding and localisation.
 * It also covers notifications, social comments and likes, user and team search, account recovery
 * and TELVIDOR setup, planner events and locker passcodes. Some calls return IObservable streams
 * and others return a Task, so callers subscribe or await according to each signature. Many
 * results come wrapped in ToolkitResult.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Flurl;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Acknowledgements;
using ZendaLio.Portable.Models.Locker;
using ZendaLio.Portable.Models.Notification;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Services.ApiServices;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// Returned by HandleExternalLoginResult. Success is the only value meaning the external
    /// sign-in went through; each of the other four names a different kind of failure.
    /// </summary>
    public enum LoginResultStatus
    {
        Success,
        InvalidUsernameOrPassword,
        ServerError,
        ServerUnavailable,
        LockedOut
    }

    /// <summary>
    /// Both this interface and ILockerApiService extend IFileApiService. Each declares its own
    /// settable ToolkitUrl.
    /// </summary>
    public interface ITabApiService : IFileApiService
    {
        ToolkitUrl ToolkitUrl { get; set; }

        /// <summary>
        /// Returns a LoginResult, while HandleExternalLoginResult returns only a LoginResultStatus.
        /// </summary>
        Task<LoginResult> LoginWithUsernameAndPassword(string username, string password);

        Task<ToolkitResult<AvailableLanguageResponse>> GetLanguages();

        /// <summary>
        /// Registers the code with the server and can optionally links to an existing account
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        Task<LoginResultStatus> HandleExternalLoginResult(AuthenticationInfo info);

        IObservable<AppLibrary> GetAppLibrary();

        IObservable<UnreadGroupCountResponse> GetUnreadGroupCount(Guid appGuid);

        IObservable<UnreadGroupCountResponse> GetUnreadNotificationsCount();

        IObservable<App> GetApp(Guid appGuid);

        IObservable<UserProfile> GetUserProfile();

        Task<UserProfile> UpdateProfile(UserProfile profile);

        IObservable<Content> GetContent(GetContentRequest request);

        IObservable<StepsResource> GetOnboardingSteps(string packageName);

        /// <summary>
        /// skip is required while top may be null, so the offset must always be given but the page
        /// size need not be.
        /// </summary>
        IObservable<NotificationResponse> GetNotificationAlertsForApp(Guid appGuid, int skip, int? top);

        IObservable<Social> GetSocialDetailsForContent(string socialInfoUrl);

        /// <summary>
        /// Returns the acknowledement for the requested content
        /// </summary>
        /// <param name="appGuid"></param>
        /// <param name="contentId"></param>
        /// <returns></returns>
        Task<ToolkitResult<AcknowledgementContent>> GetAcknowledgement(Guid appGuid, int contentId);

        Task<ToolkitResult<AcknowledgementContent>> ToggleAcknowledgementState(Guid appGuid, int contentId);

        IObservable<Social> ToggleUserLikedForContent(string socialInfoUrl);

        IObservable<SocialComment> ToggleUserLikedForComment(string url);

        Task<bool> MarkNotificationsAsRead(string url, List<int> notificationIds);

        Task<bool> MarkAllNotificationsAsRead(Guid appGuid);

        Task<bool> ReportComment(string url, string reportMessage = null);

        /// <summary>
        /// Every paging and filter argument is optional. When sort is not given it defaults to
        /// CommentsSortType.DateCreatedNewest.
        /// </summary>
        IObservable<SocialComments> GetSocialCommentsForContent(
            string socialInfoUrl,
            int? top = null,
            int? skip = null,
            DateTimeOffset? before = null,
            DateTimeOffset? after = null,
            int? parentId = null,
            CommentsSortType sort = CommentsSortType.DateCreatedNewest);

        /// <summary>
        /// Same arguments as GetSocialCommentForContentNoCaching below, but delivered as an
        /// IObservable rather than a single Task.
        /// </summary>
        IObservable<SocialComment> GetSocialCommentForContent(string socialInfoUrl, int commentId);

        Task<SocialComment> GetSocialCommentForContentNoCaching(string socialInfoUrl, int commentId);

        IObservable<ContentLikes> GetLikesForContent(string socialInfoUrl, int? top = null, int? skip = null);

        IObservable<CommentLikes> GetLikesForComments(string url, int commentId, int? top = null, int? skip = null);

        /// <summary>
        /// parentId defaults to null; passing a comment ID there posts the new comment under that
        /// parent.
        /// </summary>
        IObservable<SocialComment> PostSocialCommentForContent(string socialInfoUrl, string comment, int? parentId = null);

        IObservable<SocialComment> UpdateSocialCommentForContent(string socialInfoUrl, SocialComment comment);

        /// <summary>
        /// Takes the whole SocialComment rather than an ID, and returns a SocialComment as its
        /// result.
        /// </summary>
        Task<SocialComment> DeleteCommentForContent(string socialInfoUrl, SocialComment comment);

        IObservable<Build> GetBuild(string packageName);

        IObservable<OrganizationBranding> GetOrganizationBranding(string organizationShortName);

        IObservable<LocalisationResponse> GetLocalisation(string packageName, string ietfLanguageTag = null, Guid? appGuid = null);

        Task<Models.Search.ContentSearchResponse> SearchContent(Models.Search.ContentSearchRequest requestDescription);
        IObservable<UserSearchResponse> SearchUsers(string filter, string department, int? skip, int? top);
        /// <summary>
        /// Unlike SearchUsers, this narrows by appGuid and contentId, takes no department, returns
        /// a Task, and lets top default to null.
        /// </summary>
        Task<UserSearchResponse> SearchUsersWithAccess(Guid appGuid, int contentId, string filter, int? skip, int? top = null);

        /// <summary>
        /// The new password is passed twice, as newPassword and confirmNewPassword, together with
        /// the package name.
        /// </summary>
        Task<ToolkitResult> ChangePassword(string currentPassword, string newPassword, string confirmNewPassword, string packageName);

        Task<ToolkitResult> RequestAccountDeletion();

        IObservable<IEnumerable<ExternalLogin>> GetExternalLogins(string returnUrl);
        Task<RegisterPhoneNumberResult> SendSmsVerification(InternationalPhoneNumber phoneNumber);

        /// <summary>
        /// Steps of the TELVIDOR sign-up and recovery, before the user can sign in.
        /// </summary>
        Task<SetupPasswordResult> SetupPassword(string identification, string password, string validation1, string validation2);

        /// <summary>
        /// Shares its result type with SendSmsVerification, so both report through the
        /// RegisterPhoneNumberResult values.
        /// </summary>
        Task<RegisterPhoneNumberResult> RegisterPhoneNumber(string identification, string password, CountryCode countryCode,
            string phoneNumber, string validation1, string validation2);

        Task<ResetPasswordBySMSResult> ResetPasswordBySMS(string username, CountryCode countryCode, string phoneNumber);

        /// <summary>
        /// Null when the settings cannot be had.
        /// </summary>
        Task<TELVIDORSettings> GetTELVIDORSettings(string packageName);

        Task<IsUserValidResult> IsUserValid(string identification, string validation1, string validation2);

        Task<VerifyOneTimePasswordResult> VerifyOneTimePassword(string identification, string password, string oneTimePassword);

        /// <summary>
        /// returns id less than 0 if fail
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        Task<ToolkitResult<int>> UserExists(string username);
        /// <summary>
        /// Reports only success or failure as a bool, with no reason for a failed code.
        /// </summary>
        Task<bool> VerifySmsCode(string code, string packageName);

        Task<ToolkitResult> InitiateSmsRecovery(int userId, string packageName);

        IObservable<RecoveryResponse> GetRecovery();
        Task<bool> RemoveRecoveryPhone();
        /// <summary>
        /// cancellationToken is a nullable CancellationToken, so leaving it out passes null rather
        /// than CancellationToken.None. isPrefetch defaults to false.
        /// </summary>
        Task<byte[]> GetImage(
            string url,
            System.Threading.CancellationToken? cancellationToken = null,
            bool isPrefetch = false);

        Task<bool> SetModalSeen(bool seen);
        
        Task<bool> SkipStep(string stepName, string packageName);

        Task<ToolkitResult<bool>> IsWorkspaceNameValid(string workspaceName);

        /// <summary>
        /// Each version detail is passed as a plain string: package name, version number, client
        /// and OS version.
        /// </summary>
        Task<ToolkitResult<BinaryUpdateCheckResource>> BinaryUpdateCheck(
            string packageName,
            string versionNumber,
            string client,
            string osVersion);

        /// <summary>
        /// Takes no arguments, so the refresh token it uses is not supplied by the caller.
        /// </summary>
        Task<LoginResult> LoginWithRefreshToken();

        Task<ToolkitResult> PostForm(FormModel formModel);

        /// <summary>
        /// GetEvent wraps each observed item in ToolkitResult. The three upcoming-event lists below
        /// return EventsResponse directly.
        /// </summary>
        IObservable<ToolkitResult<EventResponse>> GetEvent(PlannerEventRequest request);
        IObservable<EventsResponse> GetUpcomingNewEvents(PlannerEventsRequest request);
        IObservable<EventsResponse> GetUpcomingAcceptedEvents(PlannerEventsRequest request);
        IObservable<EventsResponse> GetUpcomingDeclinedEvents(PlannerEventsRequest request);
        IObservable<PlannerEventRsvpResponse> CheckPlannerEventAttendingStatus(int plannerEventId);
        /// <summary>
        /// The event ID is passed apart from the request body.
        /// </summary>
        Task<ToolkitResult<PlannerEventRsvpResponse>> PostRsvpToEvent(PlannerEventRsvpRequest request, int plannerEventId);

        /// <summary>
        /// These locker passcode and authentication calls sit on this interface. Token refresh and
        /// file calls sit on ILockerApiService.
        /// </summary>
        Task<ToolkitResult<LockerTokenResponse>> GetLockerTokenWithPasscode(string passcode);
        Task<ToolkitResult<LockerAuthenticationResponse>> GetLockerAuthentication();
        Task<ToolkitResult<string>> PasswordConfirm(string request);
        Task<ToolkitResult<bool>> SetPasscode(SetPasscodeRequest request);
        Task<bool> ResetPasscodeRequest();
        /// <summary>
        /// isPrefetch defaults to false; the result is a stream of WebContent lists.
        /// </summary>
        IObservable<System.Collections.Generic.IList<WebContent>> GetRssContent(string url, bool isPrefetch = false);
        IObservable<TeamSearchResponse> SearchTeams(string filter, string department, int? skip, int? top);
        /// <summary>
        /// Mirrors SearchUsersWithAccess, but returns teams instead of users.
        /// </summary>
        Task<TeamSearchResponse> SearchTeamsWithAccess(Guid appGuid, int contentId, string filter, int? skip, int? top = null);
    }
}
