using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Social
{
	using General = ZendaLio.Portable.Localisation.General;
	public class SocialCommentViewModel : BaseViewModel, ISocialCommentViewModel
	{
		readonly ITabApiService _apiService;
		readonly INavigationService _navigationService;
		readonly ILocalisationService _localisationService;
		readonly IChangeableCommandFactory _commandFactory;
		UserViewModel _authorViewModel;
		SocialComment _comment;
		bool _likingEnabled;
		bool _isLastComment;
		/// <summary>
		/// Page size for every reply request.
		/// </summary>
		int _replyRequestCount = 3;
		/// <summary>
		/// When set, the next page handled replaces Replies and resets both paging links instead of
		/// merging with what is held.
		/// </summary>
		bool _refresh;
		bool _isReply;
		ObservableCollection<SocialCommentViewModel> _replies = new ObservableCollection<SocialCommentViewModel>();
		string _nextUrl;
		bool _loadingReplies;
		string _previousUrl;
		bool _loadRepliesError;
		ICommand _unrollRepliesCommand;
		ICommand _postReplyCommand;

		public event EventHandler CommentActionMenuRequested;

		public SocialCommentViewModel(SocialComment comment, IChangeableCommandFactory commandFactory, ITabApiService apiService, INavigationService navigationService, ILocalisationService localisationService)
		{
			_comment = comment;
			_apiService = apiService;
			_commandFactory = commandFactory;
			_navigationService = navigationService;
			_localisationService = localisationService;
			// A null comment is tolerated here, but members such as Body, Status and CreateDate
			// read the comment directly.
			_authorViewModel = UserViewModel.FromUserProfile(comment?.Author);
			NavigateToAuthorProfileCommand = _commandFactory.CreateSingleExecuteAsync(NavigateToAuthorProfile);
			// The command parameter must be a UserViewModel; any other type arrives as null.
			NavigateToAtMentionContactCommand = _commandFactory.CreateAsync(user => NavigateToAtMentionContact(user as UserViewModel));
			LoadNextRepliesCommand = _commandFactory.Create(LoadNextReplies);
			// The "can execute" check always returns true, so unrolling is never disabled by this
			// command.
			_unrollRepliesCommand = _commandFactory.Create(options => UnrollReplies(options as UnrollRepliesParameters), options => true);
			// Replying goes through the shared compose command, with this comment set as the
			// parent; ComposeCommentCommand must be set before this runs.
			_postReplyCommand = _commandFactory.Create(() => ComposeCommentCommand.Execute(new ComposerComments { ParentComment = this }));
		}

		/// <summary>
		/// Gets the load next replies command.
		/// </summary>
		/// <value>The load next replies command.</value>
		public ICommand LoadNextRepliesCommand { get; }

		/// <summary>
		/// Gets the navigate to author profile command.
		/// </summary>
		/// <value>The navigate to author profile command.</value>
		public ICommand NavigateToAuthorProfileCommand { get; }

		/// <summary>
		/// Gets the navigate to at mention contact command.
		/// </summary>
		/// <value>The navigate to at mention contact command.</value>
		public ICommand NavigateToAtMentionContactCommand { get; }

		/// <summary>
		/// Gets or sets the comment action command.
		/// </summary>
		/// <value>The comment action command.</value>
		public ICommand CommentActionCommand { get; set; }

		/// <summary>
		/// Gets or sets the handle comment action command.
		/// </summary>
		/// <value>The handle comment action command.</value>
		public ICommand HandleCommentActionCommand { get; set; }

		/// <summary>
		/// Gets or sets the toggle comment like command.
		/// </summary>
		/// <value>The toggle comment like command.</value>
		public ICommand ToggleCommentLikeCommand { get; set; }

		/// <summary>
		/// Gets or sets the who likes comment command.
		/// </summary>
		/// <value>The who likes comment command.</value>
		public ICommand WhoLikesCommentCommand { get; set; }

		/// <summary>
		/// Gets or sets the compose comment command.
		/// </summary>
		/// <value>The compose comment command.</value>
		public ICommand ComposeCommentCommand { get; set; }

		/// <summary>
		/// Gets or sets the un roll comment replies command.
		/// </summary>
		/// <value>The un roll comment replies command.</value>
		public ICommand UnrollRepliesCommand
		{
			get { return _unrollRepliesCommand; }
			set { _unrollRepliesCommand = value; }
		}

		/// <summary>
		/// Gets or sets the post reply command.
		/// </summary>
		/// <value>The post reply command.</value>
		public ICommand PostReplyCommand
		{
			get { return _postReplyCommand; }
			set { _postReplyCommand = value; }
		}
		/// <summary>
		/// Applies the edit comment text.
		/// </summary>
		/// <value>The action.</value>
		public string EditAction => _localisationService.Get(Localisation.Comments.EditComment);

		/// <summary>
		/// Applies the delete comment text.
		/// </summary>
		/// <value>The action.</value>
		public string DeleteAction => _localisationService.Get(Localisation.Comments.RemoveComment);

		/// <summary>
		/// Applies the report comment text.
		/// </summary>
		/// <value>The action.</value>
		public string ReportAction => _localisationService.Get(Localisation.Comments.ReportComment);

		/// <summary>
		/// Gets a value indicating whether show load next button.
		/// </summary>
		public bool ShowLoadNextButton => !string.IsNullOrEmpty(NextUrl) && Replies.Any();

		/// <summary>
		/// Gets a value indicating whether show load previous button.
		/// </summary>
		public bool ShowLoadPreviousButton => !string.IsNullOrEmpty(PreviousUrl) && Replies.Any();

		/// <summary>
		/// Gets the current user.
		/// </summary>
		/// <value>The current user.</value>
		public UserProfile CurrentUser { get; set; }

		/// <summary>
		/// Called when comment action menu requested.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		public virtual void OnCommentActionMenuRequested(EventArgs e)
		{
			CommentActionMenuRequested?.Invoke(this, e);
		}

		/// <summary>
		/// Gets or sets a value indicating whether liking enabled.
		/// </summary>
		/// <value><c>true</c> if liking enabled; otherwise, <c>false</c>.</value>
		public bool LikingEnabled
		{
			get { return _likingEnabled; }
			set
			{
				_likingEnabled = value;
				OnPropertyChanged(nameof(LikingEnabled));
				// The combined like flag depends on this value, so it is re-raised as well.
				OnPropertyChanged(nameof(LikingEnabledAndThereIsAtLeastOneLike));
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether is last comment.
		/// </summary>
		/// <value><c>true</c> if is last comment; otherwise, <c>false</c>.</value>
		public bool IsLastComment
		{
			get => _isLastComment;
			set => SetProperty(ref _isLastComment, value);
		}

		/// <summary>
		/// Gets the Id.
		/// </summary>
		/// <value>The Id.</value>
		public int? Id => _comment?.Id;

		/// <summary>
		/// Gets or sets the status.
		/// </summary>
		/// <value>The status.</value>
		public CommentStatuses Status
		{
			get { return _comment.Status; }
			set
			{
				_comment.Status = value;
				OnPropertyChanged(nameof(Status));
				// A deleted comment hides its reply area even when replies are loaded.
				OnPropertyChanged(nameof(CommentIsNotDeletedAndThereIsAtLeastOneReply));
			}
		}

		/// <summary>
		/// Gets or sets the replies.
		/// </summary>
		/// <value>The replies.</value>
		public ObservableCollection<SocialCommentViewModel> Replies
		{
			get { return _replies; }
			set
			{
				// Adding to the existing collection does not raise these derived events; only
				// assigning a new collection does.
				SetProperty(ref _replies, value);
				OnPropertyChanged(nameof(HasAdditionalReplies));
				OnPropertyChanged(nameof(HasAdditionalRepliesAndHasLoadedSome));
				OnPropertyChanged(nameof(CommentIsNotDeletedAndThereIsAtLeastOneReply));
				OnPropertyChanged(nameof(ShowLoadNextButton));
				OnPropertyChanged(nameof(ShowLoadPreviousButton));
			}
		}

		/// <summary>
		/// Gets a value indicating whether has additional replies and has loaded some.
		/// </summary>
		/// <value><c>true</c> if has additional replies and has loaded some; otherwise, <c>false</c>.</value>
		public bool HasAdditionalRepliesAndHasLoadedSome => HasAdditionalReplies && Replies.Any();

		/// <summary>
		/// Gets a value indicating whether comment is not deleted and there is at least one reply.
		/// </summary>
		/// <value><c>true</c> if comment is not deleted and there is at least one reply; otherwise, <c>false</c>.</value>
		public bool CommentIsNotDeletedAndThereIsAtLeastOneReply => Status != CommentStatuses.DeletedFromThread && Replies.Any();

		/// <summary>
		/// Body of the comment
		/// </summary>
		/// <value>The body.</value>
		public string Body
		{
			get { return _comment.Body; }
			set
			{
				// The change event is raised only when the text actually differs, so writing the
				// same text does not redraw the view.
				var previousValue = Body;
				_comment.Body = value;
				if (previousValue != Body)
					OnPropertyChanged(nameof(Body));
			}
		}

		/// <summary>
		/// Gets or sets the at mentions.
		/// </summary>
		/// <value>The at mentions.</value>
		public AtMentions AtMentions { get; set; }

		/// <summary>
		/// Date the comment was last changed.
		/// </summary>
		/// <value>The modified date.</value>
		public DateTimeOffset? ModifiedDate
		{
			get { return _comment.ModifiedDate; }
			set
			{
				// Same rule as Body: notify only on a real change.
				var previousValue = ModifiedDate;
				_comment.ModifiedDate = value;
				if (previousValue != ModifiedDate)
					OnPropertyChanged(nameof(ModifiedDate));
			}
		}
		/// <summary>
		/// Gets or sets the author view model.
		/// </summary>
		/// <value>The author view model.</value>
		public UserViewModel Author
		{
			get { return _authorViewModel; }
			set => SetProperty(ref _authorViewModel, value);
		}

		/// <summary>
		/// Gets the friendly create date.
		/// </summary>
		/// <example>1 hour ago</example>
		/// <value>The friendly create date.</value>
		public string FriendlyCreateDate => _localisationService.GetFriendlyDate(CreateDate);

		/// <summary>
		/// Date the comment as created.
		/// </summary>
		/// <value>The create date.</value>
		public DateTimeOffset CreateDate => _comment.CreateDate;

		/// <summary>
		/// Get links
		/// </summary>
		/// <value>The links.</value>
		public SocialCommentLink[] Links => _comment.Links;

		/// <summary>
		/// Gets or sets the social info URL.
		/// </summary>
		/// <value>The social info URL.</value>
		public string SocialInfoUrl { get; set; }

		/// <summary>
		/// Gets the comment.
		/// </summary>
		/// <value>The comment.</value>
		public SocialComment Comment => _comment;

		/// <summary>
		/// Determine if this instance is a reply to a top-level comment.
		/// </summary>
		/// <value><c>true</c> if this instance is reply; otherwise, <c>false</c>.</value>
		public bool IsReply
		{
			get { return _isReply; }
			set => SetProperty(ref _isReply, value);
		}

		/// <summary>
		/// True if the user can reply to this comment.
		/// </summary>
		public bool CanReply => Links?.Any(l => l.Rel == "reply") == true;

		/// <summary>
		/// Gets or sets a value indicating whether user liked.
		/// </summary>
		/// <value><c>true</c> if user liked; otherwise, <c>false</c>.</value>
		public bool? UserLiked
		{
			get { return Comment.UserLiked; }
			set
			{
				// Setters that write through to the model notify only on change, so repeated
				// writes from the like toggle stay quiet.
				if (Comment.UserLiked != value)
				{
					Comment.UserLiked = value;
					OnPropertyChanged(nameof(UserLiked));
				}
			}
		}

		/// <summary>
		/// Gets or sets the total like count.
		/// </summary>
		public int? TotalLikes
		{
			get { return Comment.TotalLikes; }
			set
			{
				if (Comment.TotalLikes != value)
				{
					Comment.TotalLikes = value;
					OnPropertyChanged(nameof(TotalLikes));
					OnPropertyChanged(nameof(LikingEnabledAndThereIsAtLeastOneLike));
				}
			}
		}

		/// <summary>
		/// Gets or sets the previous URL.
		/// </summary>
		/// <value>The previous URL.</value>
		public string PreviousUrl
		{
			get { return _previousUrl; }
			set
			{
				SetProperty(ref _previousUrl, value);
				OnPropertyChanged(nameof(HasAdditionalReplies));
				OnPropertyChanged(nameof(HasAdditionalRepliesAndHasLoadedSome));
				OnPropertyChanged(nameof(ShowLoadPreviousButton));
			}
		}

		/// <summary>
		/// Gets or sets the next URL.
		/// </summary>
		/// <value>The next URL.</value>
		public string NextUrl
		{
			get { return _nextUrl; }
			set
			{
				SetProperty(ref _nextUrl, value);
				OnPropertyChanged(nameof(HasAdditionalReplies));
				OnPropertyChanged(nameof(HasAdditionalRepliesAndHasLoadedSome));
				OnPropertyChanged(nameof(ShowLoadNextButton));
			}
		}

		/// <summary>
		/// Gets a value indicating whether has additional replies.
		/// </summary>
		/// <value><c>true</c> if has additional replies; otherwise, <c>false</c>.</value>
		public bool HasAdditionalReplies => !LoadRepliesError && ((TotalReplies ?? 0) > 0 && ((!string.IsNullOrEmpty(NextUrl) || !string.IsNullOrEmpty(PreviousUrl)) && Replies.Any() || !Replies.Any()));

		/// <summary>
		/// Gets or sets a value indicating whether loading replies.
		/// </summary>
		/// <value><c>true</c> if loading replies; otherwise, <c>false</c>.</value>
		public bool LoadingReplies
		{
			get { return _loadingReplies; }
			set => SetProperty(ref _loadingReplies, value);
		}

		/// <summary>
		/// Gets or sets the number of comments in this reply thread.
		/// </summary>
		/// <value>The total replies.</value>
		public int? TotalReplies
		{
			get { return Comment.TotalReplies; }
			set
			{
				if (Comment.TotalReplies != value)
				{
					Comment.TotalReplies = value;
					OnPropertyChanged(nameof(TotalReplies));
					OnPropertyChanged(nameof(HasAdditionalReplies));
					OnPropertyChanged(nameof(HasAdditionalRepliesAndHasLoadedSome));
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether liking enabled and there is at least one like.
		/// </summary>
		/// <value><c>true</c> if liking enabled and there is at least one like; otherwise, <c>false</c>.</value>
		public bool LikingEnabledAndThereIsAtLeastOneLike => LikingEnabled && (TotalLikes ?? 0) > 0;

		/// <summary>
		/// Gets or sets a value indicating whether load reply error.
		/// </summary>
		/// <value><c>true</c> if load reply error; otherwise, <c>false</c>.</value>
		public bool LoadRepliesError
		{
			get { return _loadRepliesError; }
			set
			{
				SetProperty(ref _loadRepliesError, value);
				OnPropertyChanged(nameof(HasAdditionalReplies));
			}
		}

		/// <summary>
		/// Factory
		/// </summary>
		/// <returns>The comment.</returns>
		/// <param name="comment">Comment.</param>
		/// <param name="commandFactory">Command factory.</param>
		/// <param name="apiService">API service.</param>
		/// <param name="navigationService">Navigation service.</param>
		/// <param name="localisationService">Localisation service.</param>
		/// <param name="commentActionCommand">Comment action command.</param>
		/// <param name="handleCommentActionCommand">Handle comment action command.</param>
		/// <param name="toggleCommentLikeCommand">Toggle comment like command.</param>
		/// <param name="whoLikesCommand">Who likes command.</param>
		/// <param name="composeCommentCommand">Compose comment command.</param>
		/// <param name="currentUser">Current user.</param>
		/// <param name="socialInfoUrl">Social info URL.</param>
		/// <param name="isReply">If set to <c>true</c> is reply.</param>
		/// <param name="likingEnabled">If set to <c>true</c> liking enabled.</param>
		public static SocialCommentViewModel FromComment(
			SocialComment comment,
			IChangeableCommandFactory commandFactory,
			ITabApiService apiService,
			INavigationService navigationService,
			ILocalisationService localisationService,
			ICommand commentActionCommand,
			ICommand handleCommentActionCommand,
			ICommand toggleCommentLikeCommand,
			ICommand whoLikesCommand,
			ICommand composeCommentCommand,
			UserProfile currentUser,
			string socialInfoUrl,
			bool isReply,
			bool likingEnabled)
		{
			// Every reply built by this class goes through this factory, so replies share the
			// parent's commands, current user, info URL and like setting.
			return new SocialCommentViewModel(
				comment,
				commandFactory,
				apiService,
				navigationService,
				localisationService
			)
			{
				CommentActionCommand = commentActionCommand,
				HandleCommentActionCommand = handleCommentActionCommand,
				ToggleCommentLikeCommand = toggleCommentLikeCommand,
				WhoLikesCommentCommand = whoLikesCommand,
				ComposeCommentCommand = composeCommentCommand,
				SocialInfoUrl = socialInfoUrl,
				IsReply = isReply,
				CurrentUser = currentUser,
				LikingEnabled = likingEnabled,
				AtMentions = new AtMentions(comment.Body, comment.AtMentionUsers?.Select(amu => UserViewModel.FromUserProfile(amu)).ToList())
			};
		}

		/// <summary>
		/// Determines whether the specified <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/> are equal.
		/// </summary>
		/// <param name="left">The first <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/> to compare.</param>
		/// <param name="right">The second <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/> to compare.</param>
		/// <returns><c>true</c> if the specified <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/> are equal;
		/// otherwise, <c>false</c>.</returns>
		public static bool operator ==(SocialCommentViewModel left, SocialCommentViewModel right)
		{
			// A null left side equals only a null right side; anything else is delegated to
			// Equals.
			if (left is null)
				return right is null;
			return left.Equals(right);
		}

		/// <summary>
		/// Determines whether the specified <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/> are not equal.
		/// </summary>
		/// <param name="left">The first <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/> to compare.</param>
		/// <param name="right">The second <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/> to compare.</param>
		/// <returns><c>true</c> if the specified <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/> are not equal;
		/// otherwise, <c>false</c>.</returns>
		public static bool operator !=(SocialCommentViewModel left, SocialCommentViewModel right) => !(left == right);

		/// <summary>
		/// Serves as a hash function for a <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/> object.
		/// </summary>
		/// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
		public override int GetHashCode()
		{
			// Only the Body is hashed: Equals compares it whether or not both sides have an Id, and
			// a comment without an Id can equal a saved one. A null Body hashes to 0.
			return Body?.GetHashCode() ?? 0;
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/>.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents the current <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/>.</returns>
		public override string ToString()
		{
			// A comment without an Id shows a localised placeholder in place of the number.
			return (_comment.Id != null ? _comment.Id.Value.ToString() : _localisationService.Get(General.NoId)) + ": " + _comment.Body;
		}

		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to the current <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/>.
		/// </summary>
		/// <param name="obj">The <see cref="object"/> to compare with the current <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/>.</param>
		/// <returns><c>true</c> if the specified <see cref="object"/> is equal to the current
		/// <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/>; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj) => Equals(obj as SocialCommentViewModel);

		/// <summary>
		/// Determines whether the specified <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/> is equal to the current <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/>.
		/// </summary>
		/// <param name="socialComment">The <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/> to compare with the current <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/>.</param>
		/// <returns><c>true</c> if the specified <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/> is equal to the current
		/// <see cref="ZendaLio.Portable.ViewModels.Social.SocialCommentViewModel"/>; otherwise, <c>false</c>.</returns>
		public bool Equals(SocialCommentViewModel socialComment)
		{
			if (socialComment is null)
				return false;
			if (ReferenceEquals(this, socialComment))
				return true;
			// Subclasses never equal the base type, even with identical data.
			if (GetType() != socialComment.GetType())
				return false;
			// The Id is compared only when both sides have one. A comment without an Id (for
			// example one not yet saved) can still equal a saved one with the same content.
			// Replies are compared in order, recursively.
			return Id != null && socialComment.Id != null
				? Id == socialComment.Id && Body == socialComment.Body && UserLiked == socialComment.UserLiked && TotalLikes == socialComment.TotalLikes && TotalReplies == socialComment.TotalReplies && Replies.SequenceEqual(socialComment.Replies) && Status == socialComment.Status && IsLastComment == socialComment.IsLastComment
				: Body == socialComment.Body && UserLiked == socialComment.UserLiked && TotalLikes == socialComment.TotalLikes && TotalReplies == socialComment.TotalReplies && Replies.SequenceEqual(socialComment.Replies) && Status == socialComment.Status && IsLastComment == socialComment.IsLastComment;
		}

		/// <summary>
		/// True if the user can add a new post to this thread.
		/// Will be false if the thread has been deleted or is locked.
		/// </summary>
		public bool CanPost => _comment != null && Links != null && Links.Any(link => link.IsPost);

		/// <summary>
		/// True if the thread can be deleted.
		/// </summary>
		public bool CanDelete => _comment != null && Links != null && Links.Any(link => link.IsDelete);

		/// <summary>
		/// True if the thread can be reported.
		/// </summary>
		public bool CanReport => _comment != null && Links != null && Links.Any(link => link.IsReport);

		/// <summary>
		/// Apply the actions to the comment thread.
		/// </summary>
		/// <value>The actions.</value>
		public string[] Actions
		{
			// The menu order is fixed as delete, edit, report. Each item is shown only when the
			// server sent the matching link, and the result is empty when none was sent.
			get
			{
				var ret = new List<string>();
				if (CanDelete)
					ret.Add(DeleteAction);
				// Edit is offered when a post link exists, not when an edit link exists.
				if (CanPost)
					ret.Add(EditAction);
				if (CanReport)
					ret.Add(ReportAction);
				return ret.ToArray();
			}
		}

		/// <summary>
		/// Called by the controls to tell the comment a new one has been added.
		/// </summary>
		/// <param name="reply">Reply.</param>
		public virtual void OnReplyAdded(SocialComment reply)
		{
			// Reset our URLs so we know the new comment will be at the bottom of the thread
			if (!string.IsNullOrEmpty(NextUrl))
			{
				NextUrl = null;
				PreviousUrl = null;
				_refresh = true;
			}

			// The reply is shown at once, before the reload finishes; the merge later replaces it
			// by Id.
			Replies.Add(ReplyToViewModel(reply));
			UnrollReplies();
		}

		void UnrollReplies(UnrollRepliesParameters options = null)
		{
			LoadReplies(options);
		}


		/// <summary>
		/// Pages on from the newest held reply, because Replies is ordered oldest to newest and its
		/// last item has the latest date.
		/// </summary>
		void LoadNextReplies()
		{
			LoadReplies(new UnrollRepliesParameters { AfterDate = Replies?.Last()?.CreateDate });
		}

		/// <summary>
		/// Starts one request for up to _replyRequestCount replies of this comment. With
		/// options.AfterDate set it pages in descending order; otherwise it pages in ascending
		/// order.
		/// </summary>
		void LoadReplies(UnrollRepliesParameters options = null)
		{
			// Reset any error state
			LoadRepliesError = false;

			// The number of replies we return
			var limit = _replyRequestCount;

			// The date each reply must return, only set for the before date call
			var afterDate = options?.AfterDate;

			// Descending order is used only when a date bound is given, which makes the server
			// return the newest replies nearest to that date first.
			var sort = afterDate != null ? CommentsSortType.DateCreatedNewest : CommentsSortType.DateCreatedOldest;

			LoadingReplies = true;

			// If we've already got some replies we need the last one to be passed
			// back so we don't start at the beginning of the thread.
			DateTimeOffset? lastCreateDate = (afterDate == null) && Replies?.Any() == true && !_refresh ? Replies.First()?.CreateDate : (DateTimeOffset?)null;

			// Only the last value the observable emits is handled, so intermediate emissions (for
			// example a cached value followed by a fresh one) do not each rebuild the list.
			// LoadingReplies is cleared only on completion; the error path sets LoadRepliesError
			// instead.
			_apiService
				.GetSocialCommentsForContent(SocialInfoUrl, limit, null, lastCreateDate, afterDate, Id, sort)
				.TakeLast(1)
				.Subscribe(c => HandleReplies(c, sort, options?.Callback), OnErrorReplies, () => LoadingReplies = false);
		}

		SocialCommentViewModel ReplyToViewModel(SocialComment reply)
		{
			// Replies are always created with isReply set to true and with the current
			// LikingEnabled value, captured at the moment of creation.
			return FromComment(reply, _commandFactory, _apiService, _navigationService, _localisationService, CommentActionCommand, HandleCommentActionCommand, ToggleCommentLikeCommand, WhoLikesCommentCommand, ComposeCommentCommand, CurrentUser, SocialInfoUrl, true, LikingEnabled);
		}

		void OnErrorReplies(Exception e)
		{
			// Only marks the error and clears the loading flag. The exception itself is discarded.
			LoadRepliesError = true;
			LoadingReplies = false;
		}

		/// <summary>
		/// Merges one page of replies from the server into Replies, keeps the paging links current
		/// and then runs the caller's callback. Replies stays in ascending CreateDate order, so its
		/// first item is the oldest and its last the newest.
		/// </summary>
		void HandleReplies(SocialComments replies, CommentsSortType sort, Action callback = null)
		{
			// Only do this the first time we call this, or if we just refreshed
			var setPaging = !Replies.Any() || _refresh; // Either the replies were empty or they were refreshed

			// In ascending order the server's next link points further along the thread, which
			// this view shows as "previous". The server's previous link becomes NextUrl, so the
			// two are swapped here on purpose.
			if (sort == CommentsSortType.DateCreatedOldest)
			{
				PreviousUrl = replies.NextUrl;
				if (setPaging)
				{
					NextUrl = replies.PreviousUrl;
				}
			}
			else
			{
				// In descending order (a load after a date) the server's links map directly onto
				// this view's links.
				NextUrl = replies.NextUrl;
				if (setPaging)
				{
					PreviousUrl = replies.PreviousUrl;
				}
			}

			var newReplies = new List<SocialCommentViewModel>(replies.Comments.Select(c => ReplyToViewModel(c)));
			// On a refresh the loaded replies are thrown away and the new page replaces them
			// completely.
			var oldReplies = _refresh ? new List<SocialCommentViewModel>() : new List<SocialCommentViewModel>(Replies);
			// Any reply already held that has the same Id as one in the new page is dropped, so
			// the fresh copy wins. For example, held {1, 2, 3} and new {3, 4} gives {1, 2} plus
			// {3, 4}.
			var removeNewDupes = oldReplies.Where(uc => newReplies.Any(r => r.Id == uc.Id));
			oldReplies = oldReplies.Except(removeNewDupes).ToList();
			// The position where new replies are inserted does not matter, because the next line
			// reorders everything by CreateDate.
			oldReplies.InsertRange(0, newReplies);
			// A new collection is assigned rather than the old one being edited, so that the
			// Replies setter raises the change events for every derived flag and button.
			Replies = new ObservableCollection<SocialCommentViewModel>(oldReplies.OrderBy(c => c.CreateDate));

			callback?.Invoke();
			// The refresh flag is cleared only after a successful page, so an error leaves it set
			// and the next load still replaces the list.
			_refresh = false;
		}

		Task NavigateToAuthorProfile()
		{
			return _navigationService.NavigateTo<ContactViewModel, ContactNavParams<UserViewModel>>(new ContactNavParams<UserViewModel>
			{
				Item = Author
			});
		}

		Task NavigateToAtMentionContact(UserViewModel user)
		{
			return _navigationService.NavigateTo<ContactViewModel, ContactNavParams<UserViewModel>>(new ContactNavParams<UserViewModel>
			{
				Item = user
			});
		}
	}
}
