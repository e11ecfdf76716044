/*
 * Builds the social section for one SocialViewModel, which is also its BindingContext, and links
 * it to a MentionsUserListViewModel that lists people to mention. The view model drives this view
 * through events: MentionRequest and MentionClose show and hide the mention list, and a
 * FocusComment change scrolls the enclosing ScrollView to that comment. Picking a person writes
 * back into the view model's AtMentions and comment body. The constructor builds the tree first,
 * because the handlers use the views that Build stores in _comments and _mentionResults.
 */
using ZendaLio.Portable;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Social;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using CommentsStrings = ZendaLio.Portable.Localisation.Comments;
using GeneralStrings = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Forms.Views.Social
{
    /// <summary>
    /// The likes and comments under a content: the like and comment bar, the comments (older and
    /// newer ones on request), and, where the content takes comments, the composer with the people
    /// that an @mention being typed can name, and its post button.
    /// </summary>
    public sealed class SocialView : ContentView
    {
        readonly SocialViewModel _social;
        readonly ILocalisationService _localisationService;

        /// <summary>
        /// Both fields are set only inside Build, through Assign(out ...), and are null before it
        /// runs.
        /// </summary>
        CommentRepeaterStackLayout _comments;
        StackLayout _mentionResults;

        public SocialView(SocialViewModel social, MentionsUserListViewModel mentions)
        {
            _social = social;
            // Services come from the global container, not from the constructor, so
            // Container.Instance must be ready before this view is created.
            _localisationService = Container.Instance.Retrieve<ILocalisationService>();
            var commandFactory = Container.Instance.Retrieve<IChangeableCommandFactory>();

            BindingContext = social;
            Build(commandFactory, mentions);

            // The editor's renderer asks for the people matching what is typed after an "@", and
            // closes the list when the mention ends.
            social.MentionRequest += (sender, e) =>
            {
                // TrimStart removes every leading "@", so "@jo" and "@@jo" both search for "jo".
                mentions.Query = e.Query.TrimStart('@');
                _mentionResults.IsVisible = true;
            };
            social.MentionClose += (sender, e) => _mentionResults.IsVisible = false;
            // Subscribed before GetSocialCommand runs, so a FocusComment that is set during the
            // load is still handled.
            social.PropertyChanged += Social_PropertyChanged;
            // Loads once, as the content shows: a second load while the first runs would lose the
            // thread that a comment's link unrolls.
            social.GetSocialCommand.Execute(null);
        }

        /// <summary>
        /// The composer block reads CommentingEnabled once, with no binding, so a later change
        /// neither shows nor hides it. The reply label casts ParentComment to
        /// SocialCommentViewModel; for any other kind of comment, or when the author is missing,
        /// only the replying-to text shows. Each mention row's tap passes that row's UserViewModel,
        /// which is its binding context, to Mention. The mention list binds to the mentions model
        /// by an explicit source, not to this view's context.
        /// </summary>
        void Build(IChangeableCommandFactory commandFactory, MentionsUserListViewModel mentions) => Content = new StackLayout
        {
            Children =
            {
                new LikeCommentBar(commandFactory),
                new Label { Style = Styles.CommentAccentTextLabel, Text = _localisationService.Get(CommentsStrings.ViewPreviousComments) }
                    .Margin(Styles.HorizontalMargin, 0)
                    .Bind(IsVisibleProperty, nameof(SocialViewModel.ShowLoadPreviousButton))
                    .BindTapGesture(nameof(SocialViewModel.LoadMoreCommentsCommand)),
                new CommentRepeaterStackLayout()
                    .Margin(Styles.HorizontalMargin, 0)
                    .Bind(CommentRepeaterStackLayout.ItemsSourceProperty, nameof(SocialViewModel.Comments))
                    .Assign(out _comments),
                new Label { Style = Styles.CommentAccentTextLabel, Text = _localisationService.Get(CommentsStrings.ViewNextComments) }
                    .Margin(Styles.HorizontalMargin, 0)
                    .Bind(IsVisibleProperty, nameof(SocialViewModel.ShowLoadNextButton))
                    .TapGesture(g =>
                    {
                        g.SetBinding(TapGestureRecognizer.CommandProperty, nameof(SocialViewModel.LoadMoreCommentsCommand));
                        // The localised next text is the only difference from the previous label,
                        // which binds the same command with no parameter.
                        g.CommandParameter = _localisationService.Get(GeneralStrings.next);
                    }),
                new StackLayout
                {
                    IsVisible = _social.CommentingEnabled,
                    Margin = new Thickness(Styles.HorizontalMargin, Styles.GeneralPadding),
                    Children =
                    {
                        new Label { Style = Styles.CommentMetaTextLabel }
                            .Bind<Label, ISocialCommentViewModel, string>(Label.TextProperty, nameof(SocialViewModel.ParentComment), convert: parent => $"{_localisationService.Get(CommentsStrings.ReplyingTo)} {(parent as SocialCommentViewModel)?.Author?.DisplayName}")
                            .Bind(IsVisibleProperty, nameof(SocialViewModel.IsReplyingTo)),
                        new CommentCompositionEditor { AutoSize = EditorAutoSizeOption.TextChanges }
                            .Bind<CommentCompositionEditor, CommentingStatus, string>(CommentCompositionEditor.PlaceholderTextProperty, nameof(SocialViewModel.CommentingStatus), convert: Placeholder),
                        new StackLayout
                        {
                            IsVisible = false,
                            Spacing = 0
                        }
                            .Invoke(layout => BindableLayout.SetItemTemplate(layout, new DataTemplate(() => new Label { Style = Styles.LatoLabel, Padding = Styles.GeneralPadding }
                                .Bind(nameof(UserViewModel.DisplayName))
                                .Invoke(label => label.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Xamarin.Forms.Command(() => Mention((UserViewModel)label.BindingContext)) })))))
                            .Invoke(layout => layout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding(nameof(MentionsUserListViewModel.ItemViewModels), source: mentions)))
                            .Assign(out _mentionResults),
                        new Button { Text = _localisationService.Get(GeneralStrings.Post) }
                            .Bind(Button.CommandProperty, nameof(SocialViewModel.PostEditCommentCommand))
                    }
                }
            }
        };

        string Placeholder(CommentingStatus status)
        {
            // Serves as the binding converter each time CommentingStatus changes. TopLevelFirst,
            // Reply and Edit each get their own text, and every other state gets the general
            // write-a-comment text.
            switch (status)
            {
                case CommentingStatus.TopLevelFirst:
                    return _localisationService.Get(CommentsStrings.BeTheFirstToComment);
                case CommentingStatus.Reply:
                    return _localisationService.Get(CommentsStrings.WriteAReply);
                case CommentingStatus.Edit:
                    return _localisationService.Get(CommentsStrings.EditYourComment);
                default:
                    return _localisationService.Get(CommentsStrings.WriteAComment);
            }
        }

        /// <summary>
        /// The person chosen takes the place of the "@" and what follows it in the composer; the
        /// comment posted carries their mention tag.
        /// </summary>
        void Mention(UserViewModel user)
        {
            // The mention is added before the body is rebuilt, because CommentDisplayText is read
            // straight after and must include it. The list is then hidden, as a MentionClose would
            // do.
            _social.AtMentions.AddMention(user);
            _social.UpdateCommentBody(_social.AtMentions.CommentDisplayText);
            _mentionResults.IsVisible = false;
        }

        /// <summary>
        /// Scrolls to the comment that the view model focuses (a comment's link opened it).
        /// </summary>
        void Social_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Nothing happens for other properties, or when the focused comment is null or has no
            // Id.
            if (e.PropertyName != nameof(SocialViewModel.FocusComment) || _social.FocusComment?.Id == null)
                return;

            // The lookup and the scroll run on the main thread, and FocusComment is read again
            // there, after this handler has returned.
            Device.BeginInvokeOnMainThread(async () =>
            {
                var view = await _comments.GetViewForComment(_social.FocusComment.Id.Value);
                // Walks up from this view's parent to the nearest ScrollView ancestor. If there is
                // none, or no view is found for the comment, no scroll happens.
                var scrollView = Parent;
                while (scrollView != null && !(scrollView is ScrollView))
                    scrollView = scrollView.Parent;
                if (view != null && scrollView != null)
                    await ((ScrollView)scrollView).ScrollToAsync(view, ScrollToPosition.Start, true);
            });
        }
    }
}
