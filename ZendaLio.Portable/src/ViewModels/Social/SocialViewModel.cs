/*
 * Drives a content item's social screen: its like state, a paged and date-ordered comment list,
 * and a composer for posting, editing and replying. Init must run before any command, because
 * nearly every call reads the content set there. GetSocialCommand loads the user profile, then
 * either the comments (when commenting is enabled) or just the like and comment counts. Both
 * RefreshComments and LoadMoreComments feed HandleMoreComments, which merges the page, sets the
 * paging flags, focuses any deep-linked comment and re-reads the counts. The composer state
 * (CommentBody, EditingComment, ParentComment, AtMentions) is shared by the compose, post and
 * dismiss paths and is cleared after a successful post.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;

using ObservableExtensions = System.ObservableExtensions;

using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Analytics;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Social
{
    using Content = ZendaLio.Portable.Models.Content;
    public class SocialViewModel : BaseViewModel<SocialNavParams>
    {
        /// <summary>
        /// Built once in the constructor through the factory. The IChangeableCommand fields below
        /// expose ChangeCanExecute, so their enabled state can be re-queried when the values their
        /// predicates read change.
        /// </summary>
        readonly ICommand _closeCommand;
        readonly ICommand _getSocialCommand;
        readonly ICommand _toggleUserLikedCommand;
        readonly ICommand _loadMoreCommentsCommand;
        readonly ICommand _deleteCommentCommand;
        readonly ICommand _composeCommentCommand;
        readonly ICommand _commentActionCommand;
        readonly ICommand _handleCommentActionCommand;
        readonly ICommand _confirmDismissCurrentCommentCommand;
        readonly ICommand _resetParentCommentAndEditingCommentCommand;
        readonly IChangeableCommand _showWhoLikesCommand;
        readonly IChangeableCommand _postEditCommentCommand;
        readonly IChangeableCommand _whoLikesCommentCommand;
        readonly IChangeableCommand _toggleCommentLikeCommand;

        readonly IAlertService _alertService;
        readonly ITabApiService _apiService;
        readonly IInsightsService _insightsService;
        readonly IAnalyticsService _analyticsService;
        readonly INavigationService _navigationService;
        readonly IChangeableCommandFactory _commandFactory;
        readonly ILocalisationService _localisationService;

        /// <summary>
        /// Replaced only through the Social setter, so that every derived count and flag raises its
        /// own change notification.
        /// </summary>
        Models.Social _social;
        /// <summary>
        /// Set by Init. Its SocialInfoUrl is the base of almost every API request, so it must be
        /// assigned before any command runs.
        /// </summary>
        Content _content;
        UserProfile _userProfile;
        /// <summary>
        /// These two paging flags record whether the server reported more comments in either
        /// direction. They feed the load buttons and CanLoadMoreComments.
        /// </summary>
        bool _isNextCommentsPage;
        bool _isPreviousCommentsPage;
        bool _loadingMoreComments;
        bool _loadMoreCommentsError;
        string _commentBody;
        /// <summary>
        /// The composer's target: a comment being edited, or a comment being replied to. Both are
        /// null for a new top-level comment.
        /// </summary>
        SocialCommentViewModel _editingComment;
        ISocialCommentViewModel _parentComment;
        /// <summary>
        /// Comment to scroll to, taken from the navigation parameters. It steers the first comment
        /// request and is cleared after the first page is handled.
        /// </summary>
        ZendaLio.Portable.Models.SocialComment _deepLinkComment;
        ZendaLio.Portable.Models.SocialComment _focusComment;

        public event EventHandler MentionClose;
        public event EventHandler CommentHasBeenPosted;
        public event EventHandler OnClosingMentionResultsView;
        public event EventHandler<string> OnEditingCommentBodyUpdate;
        public event EventHandler<QueryChangedEventArgs> MentionRequest;

        public ZendaLio.Portable.Models.SocialComment FocusComment
        {
            get => _focusComment;
            // Assignment returns immediately. The field and its change notification are updated
            // half a second later in a task continuation, so reading the getter straight after
            // setting still returns the old value.
            set => Task.Delay(500).ContinueWith(_ => SetProperty(ref _focusComment, value));
        }

        /// <summary>
        /// Starts as an empty collection rather than null, so the load-button properties and
        /// CanLoadMoreComments have something to check before the first load.
        /// </summary>
        ObservableCollection<SocialCommentViewModel> _comments = new ObservableCollection<SocialCommentViewModel>();
        /// <summary>
        /// Page size for LoadMoreComments, and the minimum number of comments RefreshComments asks
        /// for.
        /// </summary>
        int _commentRequestCount = 5;

        /// <summary>
        /// Converts between display text and tagged comment text. It is swapped for the edited
        /// comment's own mentions while editing and reset to an empty one after each successful
        /// post.
        /// </summary>
        public AtMentions AtMentions { get; set; } = new AtMentions(null, null);

        public SocialViewModel(INavigationService navigationService, IChangeableCommandFactory commandFactory, IAlertService alertService, ITabApiService apiService, IInsightsService insightsService, IAnalyticsService analyticsService, ILocalisationService localisationService)
        {
            _navigationService = navigationService;
            _commandFactory = commandFactory;
            _alertService = alertService;
            _apiService = apiService;
            _insightsService = insightsService;
            _analyticsService = analyticsService;
            _localisationService = localisationService;

            _closeCommand = commandFactory.Create(CloseModal);
            _confirmDismissCurrentCommentCommand = commandFactory.CreateAsync(ConfirmDismissCurrentComment);
            _resetParentCommentAndEditingCommentCommand = commandFactory.Create(() => ResetParentCommentAndEditingComment());
            _getSocialCommand = commandFactory.Create(GetSocialInfo);
            // The command parameter is the direction text. LoadMoreComments compares it with the
            // localised "next" string to pick the sort.
            _loadMoreCommentsCommand = commandFactory.Create(direction => LoadMoreComments(direction as string), CanLoadMoreComments);
            _toggleUserLikedCommand = commandFactory.Create(ToggleUserLiked, CanToggleUserLiked);
            // The command parameter is ignored; PostEditComment reads the composer state.
            // CanPostComment needs a non-blank body and reachability, and it is re-queried from
            // the PropertyChanged handler.
            _postEditCommentCommand = commandFactory.Create(async comment => await PostEditComment(), CanPostComment);
            _toggleCommentLikeCommand = commandFactory.Create(comment => ToggleCommentLike(comment as SocialCommentViewModel), comment => true);
            _whoLikesCommentCommand = commandFactory.Create(async comment => await ShowWhoLikesComment(comment as SocialCommentViewModel), comment => true);
            _commentActionCommand = commandFactory.Create(async comment => await CommentAction(comment as SocialCommentViewModel), comment => true);
            _handleCommentActionCommand = commandFactory.Create(async commentAction => await HandleCommentActionSelection(commentAction as SocialCommentAction), commentAction => true);
            _deleteCommentCommand = commandFactory.Create(async comment => await DeleteComment(comment as SocialCommentViewModel), comment => true);
            _composeCommentCommand = commandFactory.Create(comments => ComposeComment(comments as ComposerComments), comment => true);
            _showWhoLikesCommand = commandFactory.Create(async () => await ShowWhoLikes(), CanShowWhoLikes);

            // Listening to its own notifications keeps the post command's enabled state and
            // CanPostEditComment in step with CommentBody and IsReachable.
            PropertyChanged += SocialViewModel_PropertyChanged;
        }

        public ICommand CloseCommand => _closeCommand;

        public ICommand ToggleUserLikedCommand => _toggleUserLikedCommand;

        public ICommand GetSocialCommand => _getSocialCommand;

        public ICommand LoadMoreCommentsCommand => _loadMoreCommentsCommand;

        public ICommand DeleteCommentCommand => _deleteCommentCommand;

        public ICommand ComposeCommentCommand => _composeCommentCommand;

        public ICommand CommentActionCommand => _commentActionCommand;

        public ICommand ConfirmDismissCurrentCommentCommand => _confirmDismissCurrentCommentCommand;

        public ICommand ResetParentCommentAndEditingCommentCommand => _resetParentCommentAndEditingCommentCommand;

        public ICommand HandleCommentActionCommand => _handleCommentActionCommand;

        public IChangeableCommand PostEditCommentCommand => _postEditCommentCommand;

        public IChangeableCommand ToggleCommentLikeCommand => _toggleCommentLikeCommand;

        public IChangeableCommand ShowWhoLikesCommand => _showWhoLikesCommand;

        public IChangeableCommand WhoLikesCommentCommand => _whoLikesCommentCommand;

        public Models.Social Social
        {
            get => _social;
            private set
            {
                // The derived values read through _social, so they are captured before the swap to
                // find which ones actually changed.
                var oldTotalLikes = TotalLikes;
                var oldTotalComments = TotalComments;
                var oldTotalReplies = TotalReplies;
                var oldUserLiked = UserLiked;
                var oldUserCommented = UserCommented;
                var oldUserCanBeFirstToComment = UserCanBeFirstToComment;

                SetProperty(ref _social, value);

                if (oldTotalLikes != TotalLikes)
                    OnPropertyChanged(nameof(TotalLikes));

                if (oldTotalComments != TotalComments)
                    OnPropertyChanged(nameof(TotalComments));

                if (oldTotalReplies != TotalReplies)
                    OnPropertyChanged(nameof(TotalReplies));

                // TotalCommentsAndReplies and CommentingStatus depend on both counts. For example,
                // comments going from 3 to 4 with replies unchanged raises TotalComments,
                // TotalCommentsAndReplies and CommentingStatus, but not TotalReplies.
                if (oldTotalComments != TotalComments || oldTotalReplies != TotalReplies)
                {
                    OnPropertyChanged(nameof(TotalCommentsAndReplies));
                    OnPropertyChanged(nameof(CommentingStatus));
                }

                if (oldUserLiked != UserLiked)
                    OnPropertyChanged(nameof(UserLiked));

                if (oldUserCommented != UserCommented)
                    OnPropertyChanged(nameof(UserCommented));

                if (oldUserCanBeFirstToComment != UserCanBeFirstToComment)
                    OnPropertyChanged(nameof(UserCanBeFirstToComment));

                // Raised every time, and the who-likes command is re-queried because
                // CanShowWhoLikes reads TotalLikes.
                OnPropertyChanged(nameof(ShowLoadPreviousButton));
                ShowWhoLikesCommand.ChangeCanExecute();
            }
        }

        public UserProfile UserProfile
        {
            get => _userProfile;
            private set => SetProperty(ref _userProfile, value);
        }

        public ObservableCollection<SocialCommentViewModel> Comments
        {
            get => _comments;
            private set
            {
                // Flags only the final element as the last comment before publishing the
                // collection. With three items, indices 0 and 1 get false and index 2 gets true. A
                // null value gives a count of 0 and skips the loop.
                var count = value?.Count ?? 0;
                for (var index = 0; index < count; index++)
                {
                    value[index].IsLastComment = index == count - 1;
                }

                SetProperty(ref _comments, value);
                OnPropertyChanged(nameof(ShowLoadPreviousButton));
                OnPropertyChanged(nameof(ShowLoadNextButton));
                // These three properties depend on the collection's contents, so they are raised
                // along with Comments.
                OnPropertyChanged(nameof(UserCanBeFirstToComment));
            }
        }

        public int? TotalComments => Social?.TotalComments;

        public int? TotalReplies => Social?.TotalReplies;

        /// <summary>
        /// Lifted addition: if either count is null, for example before Social is loaded, the
        /// result is null rather than a partial sum.
        /// </summary>
        public int? TotalCommentsAndReplies => TotalComments + TotalReplies;

        public int? TotalLikes => Social?.TotalLikes;

        /// <summary>
        /// A null Comments compares as null == 0, which is false, so only a loaded empty list with
        /// commenting enabled gives true.
        /// </summary>
        public bool UserCanBeFirstToComment => Comments?.Count == 0 && CommentingEnabled;

        public bool? UserLiked => Social?.UserLiked;

        public bool? UserCommented => Social?.UserCommented;

        /// <summary>
        /// Falls back to false until Init has supplied content.
        /// </summary>
        public bool CommentingEnabled => _content?.CommentingEnabled ?? false;

        public bool LikingEnabled => _content?.LikingEnabled ?? false;

        public bool LoadingMoreComments
        {
            get => _loadingMoreComments;
            set => SetProperty(ref _loadingMoreComments, value);
        }

        public bool LoadMoreCommentsError
        {
            get => _loadMoreCommentsError;
            // An error hides both load buttons, so both are re-raised. LoadMoreComments clears the
            // flag on its next attempt.
            set
            {
                SetProperty(ref _loadMoreCommentsError, value);
                OnPropertyChanged(nameof(ShowLoadPreviousButton));
                OnPropertyChanged(nameof(ShowLoadNextButton));
            }
        }

        public bool IsNextCommentsPage
        {
            get => _isNextCommentsPage;
            set
            {
                SetProperty(ref _isNextCommentsPage, value);
                OnPropertyChanged(nameof(ShowLoadNextButton));
            }
        }

        public bool IsPreviousCommentsPage
        {
            get => _isPreviousCommentsPage;
            set
            {
                SetProperty(ref _isPreviousCommentsPage, value);
                OnPropertyChanged(nameof(ShowLoadPreviousButton));
            }
        }

        /// <summary>
        /// Both buttons need a pending page, at least one loaded comment and no failed load-more.
        /// </summary>
        public bool ShowLoadNextButton => IsNextCommentsPage && Comments.Any() && !LoadMoreCommentsError;

        public bool ShowLoadPreviousButton => IsPreviousCommentsPage && Comments.Any() && !LoadMoreCommentsError;

        public string CommentBody
        {
            get => _commentBody;
            set => SetProperty(ref _commentBody, value);
        }

        public bool IsEditing => EditingComment != null;

        public SocialCommentViewModel EditingComment
        {
            get => _editingComment;
            set
            {
                SetProperty(ref _editingComment, value);
                OnPropertyChanged(nameof(IsEditing));
                OnPropertyChanged(nameof(CommentingStatus));
            }
        }

        public ISocialCommentViewModel ParentComment
        {
            get => _parentComment;
            set
            {
                // Assigned without an equality check, so every assignment raises all three
                // notifications, even when the value is the same.
                _parentComment = value;
                OnPropertyChanged(nameof(ParentComment));
                OnPropertyChanged(nameof(CommentingStatus));
                OnPropertyChanged(nameof(IsReplyingTo));
            }
        }

        public bool LikesAndCommentsEnabled => CommentingEnabled && LikingEnabled;

        public CommentingStatus CommentingStatus
        {
            get
            {
                // The checks run in priority order. No comments or replies at all gives
                // TopLevelFirst, even while replying or editing. A null total compares unequal to
                // 0 and falls through. Replying wins over editing.
                if (TotalCommentsAndReplies == 0)
                    return CommentingStatus.TopLevelFirst;

                if (ParentComment != null)
                    return CommentingStatus.Reply;

                return EditingComment != null ? CommentingStatus.Edit : CommentingStatus.TopLevel;
            }
        }

        /// <summary>
        /// Same test as CanPostComment, exposed as a bindable property and re-raised from the
        /// PropertyChanged handler.
        /// </summary>
        public bool CanPostEditComment => !string.IsNullOrWhiteSpace(CommentBody) && IsReachable;

        public bool IsReplyingTo => ParentComment != null;

        async Task ConfirmDismissCurrentComment()
        {
            // The prompt text depends on whether an existing comment or a new draft would be
            // discarded.
            var message = EditingComment == null
                ? _localisationService.Get(Localisation.Comments.DoYouWantToDiscardYourComment)
                : _localisationService.Get(Localisation.Comments.DoYouWantToDiscardChangesToYourComment);

            // If the user does not confirm discarding, the composer is left as it was.
            if (!await _alertService.DisplayStandardAlert(message, _localisationService.Get(Localisation.General.Discard), _localisationService.Get(Localisation.General.Cancel)))
                return;

            // Only the edit target and the body are cleared. ParentComment and AtMentions are left
            // unchanged.
            EditingComment = null;
            UpdateCommentBody(string.Empty);
        }

        void ResetParentCommentAndEditingComment()
        {
            ParentComment = null;
            EditingComment = null;
        }

        void GetSocialInfo()
        {
            // TakeLast(1) acts only on the final profile value, once the sequence completes. The
            // profile is stored before comments load so that comment view models built later
            // receive it.
            _apiService.GetUserProfile()
                .TakeLast(1)
                .Do(OnUserProfileUpdated)
                .Do(async profile =>
                {
                    if (CommentingEnabled)
                        await RefreshComments();
                    else
                        RefreshSocialInfo();
                })
                .Subscribe(profile => { }, OnErrorGet);
        }

        void RefreshSocialInfo()
        {
            // Re-reads the like and comment counts. Each emission goes through the Social setter,
            // and errors are only reported.
            _apiService.GetSocialDetailsForContent(_content.SocialInfoUrl)
                .TakeLast(1)
                .Subscribe(OnSocialUpdated, OnErrorGet);
        }

        public void ComposeComment(ComposerComments comments)
        {
            // A null argument clears both the edit target and the reply target, returning the
            // composer to a new top-level comment.
            EditingComment = comments?.EditingComment;
            ParentComment = comments?.ParentComment;

            if (EditingComment != null)
            {
                AtMentions = EditingComment.AtMentions;
                // Prefers the mention-aware display text and falls back to the raw body when the
                // comment has no mentions. Starting a reply leaves the body unchanged.
                UpdateCommentBody(EditingComment.AtMentions?.CommentDisplayText ?? EditingComment.Body);
            }
        }

        public void UpdateCommentBody(string commentBody)
        {
            CommentBody = commentBody;
            // Setting CommentBody alone does not raise this event. Paths that need the view's
            // editor text replaced go through this method.
            OnEditingCommentBodyUpdate?.Invoke(this, CommentBody);
        }

        void ToggleUserLiked(object sender)
        {
            // Analytics fire only when moving to liked, that is when UserLiked is false or null.
            // The server response then replaces Social rather than the view model flipping the
            // flag itself.
            if (UserLiked != true)
            {
                _analyticsService.TrackContentEvent(CreateAnalyticsData(AnalyticsEventType.Like)).FireAndForgetSafeAsync(null);
            }

            _apiService.ToggleUserLikedForContent(_content.SocialInfoUrl)
                .Subscribe(OnSocialUpdated, async ex => await OnErrorPost(ex));
        }

        bool CanToggleUserLiked(object sender)
        {
            // Requires a known like state, so the command stays disabled until Social carries a
            // UserLiked value.
            return IsReachable && Social != null && Social.UserLiked.HasValue;
        }

        Task ShowWhoLikes()
        {
            return _navigationService.NavigateTo<ContentLikesViewModel, ContentLikesNavParams>(new ContentLikesNavParams
            {
                SocialInfoUrl = _content.SocialInfoUrl
            });
        }

        void HandleMoreComments(SocialComments comments, bool refresh = false, CommentsSortType sort = CommentsSortType.DateCreatedNewest)
        {
            if (comments == null)
                return;

            // Existing view models with the same Id pass their paging links and loaded replies to
            // the fresh ones, so a reload does not collapse reply threads that were already
            // expanded.
            var newComments = comments.Comments.Select(CreateCommentViewModel).ToList();

            foreach (var existingComment in Comments)
            {
                var matchingComment = newComments.FirstOrDefault(n => n.Id == existingComment.Id);
                if (matchingComment != null)
                {
                    matchingComment.PreviousUrl = existingComment.PreviousUrl;
                    matchingComment.NextUrl = existingComment.NextUrl;
                    matchingComment.Replies = existingComment.Replies;
                }
            }

            // A refresh discards the current list. A load-more keeps it and adds the new page. The
            // final sort by CreateDate in ascending order decides the displayed order, whatever
            // the insert position.
            var allComments = refresh
                ? new List<SocialCommentViewModel>()
                : new List<SocialCommentViewModel>(Comments);
            allComments.InsertRange(0, newComments);

            Comments = new ObservableCollection<SocialCommentViewModel>(allComments.OrderBy(c => c.CreateDate));

            var hasNextUrl = !string.IsNullOrEmpty(comments.NextUrl);
            var hasPreviousUrl = !string.IsNullOrEmpty(comments.PreviousUrl);

            // With the newest-first sort, the server's next link points further back in time and
            // turns on the "previous" button. With the oldest-first sort, it points forward and
            // turns on "next". Only a refresh also sets the opposite direction from the previous
            // link.
            if (sort == CommentsSortType.DateCreatedNewest)
            {
                IsPreviousCommentsPage = hasNextUrl;
                if (refresh)
                    IsNextCommentsPage = hasPreviousUrl;
            }
            else
            {
                IsNextCommentsPage = hasNextUrl;
                if (refresh)
                    IsPreviousCommentsPage = hasPreviousUrl;
            }

            if (_deepLinkComment != null)
            {
                // For a reply, its parent must be in the loaded page. The parent unrolls replies
                // from one second before the target's date and focuses the target in the callback.
                // If the parent is absent, nothing is unrolled.
                if (_deepLinkComment.ParentId.HasValue)
                {
                    var parentComment = Comments.FirstOrDefault(c => c.Id == _deepLinkComment.ParentId.Value);
                    // Copied to a local because the field is cleared below, before the unroll
                    // callback can run.
                    var deepLinkCommentNow = _deepLinkComment;

                    parentComment?.UnrollRepliesCommand.Execute(new UnrollRepliesParameters
                    {
                        AfterDate = _deepLinkComment.CreateDate.Subtract(TimeSpan.FromSeconds(1)),
                        Callback = () => FocusComment = deepLinkCommentNow
                    });
                }
                else
                {
                    FocusComment = _deepLinkComment;
                }
            }

            // Cleared after every handled page, so only the first load targets the deep link. The
            // counts are then re-read so the totals match the refreshed list.
            _deepLinkComment = null;
            RefreshSocialInfo();
        }

        protected bool CanLoadMoreComments(object loadedItem)
        {
            // Blocked while any request sets IsBusy, and needs at least one loaded comment plus a
            // pending page in either direction.
            return !IsBusy && Comments.Any() && (IsNextCommentsPage || IsPreviousCommentsPage);
        }

        void LoadMoreComments(string direction = null)
        {
            // Only the localised "next" text selects the oldest-first sort; null or any other text
            // selects newest-first.
            var sort = direction == _localisationService.Get(Localisation.General.next)
                ? CommentsSortType.DateCreatedOldest
                : CommentsSortType.DateCreatedNewest;

            // The list is sorted ascending, so First is the oldest comment and Last the newest.
            // With comments from 10:00 to 10:05, "next" asks for five comments after 10:05, and
            // anything else asks for five before 10:00.
            var beforeDate = Comments?.Any() == true && sort == CommentsSortType.DateCreatedNewest
                ? Comments?.First()?.CreateDate
                : null;

            var afterDate = Comments?.Any() == true && sort == CommentsSortType.DateCreatedOldest
                ? Comments?.Last()?.CreateDate
                : null;

            try
            {
                // The busy and loading flags are cleared by the completion callback on success,
                // and by OnErrorMoreComments on error.
                LoadMoreCommentsError = false;
                IsBusy = true;
                LoadingMoreComments = true;

                _apiService.GetSocialCommentsForContent(_content.SocialInfoUrl, _commentRequestCount, null, beforeDate, afterDate, null, sort)
                    .TakeLast(1)
                    .Subscribe(
                        c => HandleMoreComments(c, false, sort),
                        OnErrorMoreComments,
                        () =>
                        {
                            LoadingMoreComments = false;
                            IsBusy = false;
                        });
            }
            catch (Exception ex)
            {
                // Covers exceptions raised while building or subscribing the request. Errors from
                // the sequence itself reach the error callback instead.
                OnErrorMoreComments(ex);
            }
        }

        /// <summary>
        /// Returns null, which means a newest-first load, when there is no deep link or the linked
        /// comment is deleted. Otherwise the date starts the page one second before the parent (for
        /// a reply) or before the comment itself.
        /// </summary>
        async Task<DateTimeOffset?> GetAfterDateForRequest()
        {
            DateTimeOffset? afterDate = null;

            if (_deepLinkComment == null)
                return afterDate;

            if (_deepLinkComment.Status == CommentStatuses.Deleted)
                return afterDate;

            if (_deepLinkComment.ParentId.HasValue)
            {
                try
                {
                    // Only HttpRequestException is caught here and turned into a null date. Other
                    // exceptions propagate to RefreshComments, where this method is awaited
                    // outside its try block.
                    var parentComment = await _apiService.GetSocialCommentForContent(_content.SocialInfoUrl, _deepLinkComment.ParentId.Value).TakeLast(1);
                    afterDate = parentComment?.CreateDate.Subtract(TimeSpan.FromSeconds(1));
                }
                catch (HttpRequestException)
                {
                    return null;
                }
            }
            else
            {
                afterDate = _deepLinkComment.CreateDate.Subtract(TimeSpan.FromSeconds(1));
            }

            return afterDate;
        }

        async Task RefreshComments(int? requestCount = null)
        {
            // Asks for at least one full page, and never fewer than are already shown. With 12
            // loaded and no argument, it requests 12. With 2 loaded, it requests 5. After a new
            // top-level comment on 12, it requests 13.
            requestCount = Math.Max(_commentRequestCount, requestCount ?? Comments.Count);

            var afterDate = await GetAfterDateForRequest();
            // A deep-link date switches to the oldest-first sort, so the page starts at the
            // target.
            var sort = afterDate.HasValue ? CommentsSortType.DateCreatedOldest : CommentsSortType.DateCreatedNewest;

            try
            {
                IsBusy = true;

                _apiService.GetSocialCommentsForContent(_content.SocialInfoUrl, requestCount, null, null, afterDate, null, sort)
                    .TakeLast(1)
                    .Subscribe(
                        c => HandleMoreComments(c, true, sort),
                        ex =>
                        {
                            // IsBusy must be cleared here too, because a failed sequence never
                            // invokes the completion callback.
                            IsBusy = false;
                            OnErrorGet(ex);
                        },
                        () => IsBusy = false);
            }
            catch (Exception ex)
            {
                OnErrorGet(ex);
            }
        }

        void PostComment(string comment, ISocialCommentViewModel parent)
        {
            // A null parent Id posts a top-level comment. The success path differs for replies and
            // top-level comments (see OnCommentAdded).
            _apiService.PostSocialCommentForContent(_content.SocialInfoUrl, comment, parent?.Id)
                .Subscribe(async c => await OnCommentAdded(c, parent), async ex => await OnErrorPost(ex));

            // Tracked as soon as the request is subscribed, without waiting for the server's
            // answer.
            _analyticsService.TrackContentEvent(CreateAnalyticsData(AnalyticsEventType.Comment)).FireAndForgetSafeAsync(null);
        }

        void UpdateComment(SocialCommentViewModel editingComment)
        {
            // Sends the locally edited comment model and refreshes the list when the server
            // accepts it.
            _apiService.UpdateSocialCommentForContent(_content.SocialInfoUrl, editingComment.Comment)
                .Subscribe(async comment => await OnCommentChanged(), async ex => await OnErrorPost(ex));
        }

        void ToggleCommentLike(SocialCommentViewModel commentViewModel)
        {
            // The like state and count change locally before the request, so the view responds at
            // once. The following refresh replaces these view models with server data.
            if (commentViewModel.UserLiked != true)
            {
                commentViewModel.UserLiked = true;
                commentViewModel.TotalLikes += 1;

                _analyticsService.TrackContentEvent(CreateAnalyticsData(AnalyticsEventType.CommentLike)).FireAndForgetSafeAsync(null);
            }
            else
            {
                commentViewModel.UserLiked = false;
                commentViewModel.TotalLikes -= 1;
            }

            // Single throws unless the comment carries exactly one link with the "like" rel.
            var likeUrl = commentViewModel.Comment.Links.Single(l => l.Rel == "like").Href;

            _apiService.ToggleUserLikedForComment(likeUrl)
                .Subscribe(async comment => await OnCommentChanged(), async ex => await OnErrorPost(ex));
        }

        AnalyticsContentData CreateAnalyticsData(AnalyticsEventType eventType)
        {
            // Reads _content, so it needs Init to have run.
            return new AnalyticsContentData
            {
                Client = Device.GetClient(),
                ContentId = _content.Id,
                ContentTitle = _content.Title,
                ContentType = _content.ContentType,
                FeaturedImageUrl = _content.FeaturedImage?.Url,
                EventType = eventType,
                EventOccurredAt = DateTimeOffset.UtcNow
            };
        }

        Task ShowWhoLikesComment(SocialCommentViewModel commentViewModel)
        {
            // A comment with no Id yet cannot be looked up, so the tap does nothing.
            if (!commentViewModel.Id.HasValue)
                return Task.CompletedTask;

            return _navigationService.NavigateTo<CommentLikesViewModel, CommentLikesNavParams>(new CommentLikesNavParams
            {
                SocialInfoUrl = _content.SocialInfoUrl,
                CommentId = commentViewModel.Id.Value
            });
        }

        async Task PostEditComment()
        {
            // Closes any open mention results before validating.
            OnMentionClose();

            // Over-long bodies are rejected with an alert, and the composer keeps the text for the
            // user to shorten.
            if (!string.IsNullOrEmpty(CommentBody) && CommentBody.Length > SocialComment.BODY_MAX_LENGTH)
            {
                await _alertService.DisplayDismissiveAlert(
                    _localisationService.Get(Localisation.Comments.CommentTooLong),
                    _localisationService.Get(Localisation.Comments.PleaseShortenYourCommentTo5000CharactersOrLess),
                    _localisationService.Get(Localisation.General.Ok));
            }
            else
            {
                // Raised before the request is started, not after the server confirms it.
                OnCommentHasBeenPosted();

                var postResult = true;
                // PostComment and UpdateComment subscribe and return at once. This catch sees only
                // exceptions thrown while starting the request; server failures arrive in
                // OnErrorPost.
                try
                {
                    if (IsEditing)
                    {
                        EditingComment.ModifiedDate = DateTimeOffset.UtcNow;
                        // Converts the display text back to its tagged form. The mentions are then
                        // rebuilt from the new body while keeping the known user list.
                        EditingComment.Body = AtMentions.GetCommentWithTagsFromCommentDisplayText(CommentBody);
                        EditingComment.AtMentions = new AtMentions(EditingComment.Body, EditingComment.AtMentions?.Users);
                        UpdateComment(EditingComment);
                    }
                    else
                    {
                        PostComment(AtMentions.GetCommentWithTagsFromCommentDisplayText(CommentBody), ParentComment);
                    }
                }
                catch (Exception)
                {
                    postResult = false;
                    await OnPostEditCommentError();
                }

                // After a successful send, the composer returns to an empty top-level state with
                // fresh mentions.
                if (postResult)
                {
                    EditingComment = null;
                    ParentComment = null;
                    AtMentions = new AtMentions(null, null);
                    UpdateCommentBody(string.Empty);
                }
            }
        }

        bool CanPostComment(object sender)
        {
            return !string.IsNullOrWhiteSpace(CommentBody) && IsReachable;
        }

        async Task DeleteComment(SocialCommentViewModel viewModel)
        {
            if (viewModel == null)
                return;

            ZendaLio.Portable.Models.SocialComment deletedComment = null;
            try
            {
                // Any failure shows the error alert, and the finally block still runs with a null
                // result.
                deletedComment = await _apiService.DeleteCommentForContent(_content.SocialInfoUrl, viewModel.Comment);
            }
            catch (Exception ex)
            {
                await OnErrorPost(ex);
            }
            finally
            {
                // Only replies are adjusted locally, and only when the server returned a result. A
                // deleted reply is removed, and any other returned status is copied onto the
                // reply. Top-level comments change through the refresh alone.
                if (viewModel.IsReply)
                {
                    foreach (var comment in Comments)
                    {
                        var reply = comment.Replies?.FirstOrDefault(r => r.Id == viewModel.Id);
                        if (reply != null && deletedComment != null)
                        {
                            if (deletedComment.Status == CommentStatuses.Deleted)
                                comment.Replies.Remove(reply);
                            else
                                reply.Status = deletedComment.Status;
                        }
                    }
                }

                // Runs whether or not the delete succeeded, so the list is reloaded in both cases.
                await OnCommentChanged();
            }
        }

        void CloseModal()
        {
            _navigationService.CloseModal();
        }

        async Task CommentAction(SocialCommentViewModel commentViewModel)
        {
            string selectedAction;

            // On Android, the comment view model raises its own menu event, and the selection is
            // expected back through HandleCommentActionCommand.
            if (Device.GetOsName() == Constants.Android)
            {
                commentViewModel.OnCommentActionMenuRequested(EventArgs.Empty);
                return;
            }

            // Delete takes the destructive slot if offered, otherwise Report does. The rest become
            // ordinary options.
            var destructiveAction = commentViewModel.Actions.Contains(commentViewModel.DeleteAction)
                ? commentViewModel.DeleteAction
                : commentViewModel.Actions.Contains(commentViewModel.ReportAction)
                    ? commentViewModel.ReportAction
                    : null;

            if (destructiveAction != null)
            {
                var otherActions = commentViewModel.Actions.Except(new[] { destructiveAction }).ToArray();
                selectedAction = await _alertService.DisplayContextMenu(destructiveAction, otherActions);
            }
            else
            {
                selectedAction = await _alertService.DisplayContextMenu(null, commentViewModel.Actions);
            }

            // The chosen label string, possibly null on cancel, is passed on for matching.
            await HandleCommentActionSelection(new SocialCommentAction
            {
                CommentViewModel = commentViewModel,
                Action = selectedAction
            });
        }

        async Task HandleCommentActionSelection(SocialCommentAction action)
        {
            // Actions are matched by comparing the chosen label with the comment's own action
            // labels. An unmatched choice, such as a cancel, does nothing.
            if (action.Action == action.CommentViewModel.DeleteAction)
            {
                var confirmed = await _alertService.DisplayStandardAlert(
                    _localisationService.Get(Localisation.Comments.RemoveComment),
                    _localisationService.Get(Localisation.Comments.AreYouSureYouWantToRemoveThisComment),
                    _localisationService.Get(Localisation.General.Remove),
                    _localisationService.Get(Localisation.General.Cancel));

                if (confirmed)
                    DeleteCommentCommand.Execute(action.CommentViewModel);
            }
            else if (action.Action == action.CommentViewModel.EditAction)
            {
                var composerComments = new ComposerComments { EditingComment = action.CommentViewModel };
                // Goes through the command so its CanExecute check applies before the composer
                // switches to editing.
                if (ComposeCommentCommand.CanExecute(composerComments))
                    ComposeCommentCommand.Execute(composerComments);
            }
            else if (action.Action == action.CommentViewModel.ReportAction)
            {
                var giveMoreDetail = _localisationService.Get(Localisation.General.GiveMoreDetail);
                var send = _localisationService.Get(Localisation.General.Send);

                var choice = await _alertService.DisplayTwoActionAlert(
                    _localisationService.Get(Localisation.General.SendReport),
                    _localisationService.Get(Localisation.Comments.ReportedCommentsWillBeReviewedByAnAdministratorWhoWillTakeAction),
                    send,
                    giveMoreDetail);

                // Null means the alert was dismissed, so nothing is sent.
                if (choice == null)
                    return;

                string reason = null;
                if (choice == giveMoreDetail)
                {
                    var placeholder = _localisationService.Get(Localisation.Comments.TellUsWhyYouAreReportingTheComment);
                    reason = await _alertService.DisplayAlertWithInput(
                        _localisationService.Get(Localisation.General.GiveMoreDetail),
                        placeholder,
                        _localisationService.Get(Localisation.General.SendReport));

                    // Null input means the detail prompt was cancelled. Getting back exactly the
                    // placeholder text counts as no reason given.
                    if (reason == null)
                        return;

                    if (reason == placeholder)
                        reason = string.Empty;
                }

                // Single throws unless exactly one report link exists. A blank reason is sent as
                // null.
                var reportUrl = action.CommentViewModel.Links.Single(c => c.IsReport).Href;
                var reported = await _apiService.ReportComment(reportUrl, string.IsNullOrWhiteSpace(reason) ? null : reason);

                var ok = _localisationService.Get(Localisation.General.Ok);
                if (reported)
                    await _alertService.DisplayDismissiveAlert(_localisationService.Get(Localisation.Comments.ThankYouForYourFeedback), ok);
                else
                    await _alertService.DisplayDismissiveAlert(_localisationService.Get(Localisation.Comments.WeWereUnableToSendYourReport), ok);
            }
        }

        void SocialViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two properties feed the post command's predicate and CanPostEditComment.
            if (e.PropertyName == nameof(CommentBody) || e.PropertyName == nameof(IsReachable))
            {
                _postEditCommentCommand.ChangeCanExecute();
                OnPropertyChanged(nameof(CanPostEditComment));
            }
        }

        void OnErrorMoreComments(Exception ex)
        {
            // Sets the error flag, which hides both load buttons, clears the busy flags and then
            // reports the error.
            LoadMoreCommentsError = true;
            LoadingMoreComments = false;
            IsBusy = false;
            OnErrorGet(ex);
        }

        void OnErrorGet(Exception ex)
        {
            // Errors seen while unreachable are dropped instead of being reported.
            if (!IsReachable)
                return;

            _insightsService.Report(ex).FireAndForgetSafeAsyncConfigureAwaitFalse(null);
        }

        Task OnErrorPost(Exception ex)
        {
            // Unlike OnErrorGet, this reports even when offline and always shows the failure
            // alert.
            _insightsService.Report(ex).FireAndForgetSafeAsyncConfigureAwaitFalse(null);

            return _alertService.DisplayDismissiveAlert(
                _localisationService.Get(Localisation.Errors.SorryUnableToUpdateCommentsLikesAtThisTime),
                _localisationService.Get(Localisation.General.Ok));
        }

        async Task OnPostEditCommentError()
        {
            await _alertService.DisplayStandardAlert(
                _localisationService.Get(Localisation.Errors.SorryUnableToUpdateCommentsLikesAtThisTime),
                _localisationService.Get(Localisation.General.Ok),
                _localisationService.Get(Localisation.General.Cancel));

            // Closes the modal after the alert, whichever button was pressed.
            await _navigationService.CloseModal();
        }

        void OnSocialUpdated(Models.Social social)
        {
            Social = social;
        }

        void OnUserProfileUpdated(UserProfile userProfile)
        {
            UserProfile = userProfile;
        }

        async Task OnCommentAdded(ZendaLio.Portable.Models.SocialComment newComment, ISocialCommentViewModel parent)
        {
            if (parent != null)
            {
                // A reply is handed to its parent view model before the list is refreshed.
                parent.OnReplyAdded(newComment);
                await OnCommentChanged();
            }
            else
            {
                // Asks for one more than currently shown, so the new comment fits in the reloaded
                // page without dropping an older one.
                await RefreshComments(Comments.Count + 1);
            }
        }

        Task OnCommentChanged()
        {
            return RefreshComments();
        }

        public void OnCloseMention()
        {
            OnClosingMentionResultsView?.Invoke(this, EventArgs.Empty);
        }

        public void OnMentionRequest(string search, int cursorPosition)
        {
            MentionRequest?.Invoke(this, new QueryChangedEventArgs
            {
                Query = search,
                QueryEndIndex = cursorPosition
            });
        }

        public void OnMentionClose()
        {
            MentionClose?.Invoke(this, EventArgs.Empty);
        }

        public void OnCommentHasBeenPosted()
        {
            CommentHasBeenPosted?.Invoke(this, new EventArgs());
        }

        public override void Init(SocialNavParams navigationParams)
        {
            // Must run before any command, because the API requests, analytics and comment view
            // models all read _content.
            _content = navigationParams.Content;
            _deepLinkComment = navigationParams.DeepLinkComment;
        }

        bool CanShowWhoLikes()
        {
            // A null Social gives null > 0, which is false, so the command stays disabled until
            // counts arrive.
            return Social?.TotalLikes > 0;
        }

        SocialCommentViewModel CreateCommentViewModel(ZendaLio.Portable.Models.SocialComment comment)
        {
            // Each comment gets this view model's shared commands, so actions taken on any comment
            // come back here. The current UserProfile is captured at creation, so comments built
            // before the profile loads get a null profile.
            return SocialCommentViewModel.FromComment(comment, _commandFactory, _apiService, _navigationService, _localisationService, CommentActionCommand, HandleCommentActionCommand, ToggleCommentLikeCommand, WhoLikesCommentCommand, ComposeCommentCommand, UserProfile, _content.SocialInfoUrl, false, LikingEnabled);
        }
    }
}
