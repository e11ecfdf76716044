/*
 * Builds the visual tree for one social comment in code: an author header, the formatted body with
 * like, reply and like-count actions, a placeholder for removed comments, and a replies area with
 * paging links, an error retry row and a reply box. Each layout getter constructs fresh views on
 * every read and records the ones it needs later into private fields through Assign, so the
 * constructor's single Build pass is what fills those fields. Visibility and text that follow the
 * view model use markup bindings against the inherited BindingContext. Values read once, such as
 * author details, dates and divider rules, and every tap command are pushed into the captured
 * fields in OnBindingContextChanged. Two async tap handlers run view model commands and then pulse
 * an image, and GetViewForComment forwards a lookup into the nested replies repeater.
 */
using ZendaLio.Forms.Extensions;
using ZendaLio.Portable.Models;
using System.Threading.Tasks;
using System;
using Xamarin.Forms;
using Xamarin.Essentials;
using System.Linq;
using Xamarin.Forms.Markup;
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Forms.Behaviors;
using ZendaLio.Portable.ViewModels.Social;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.Factories;
using ZendaLio.Forms.Effects;
using Xamarin.Forms.Shapes;
using Image = Xamarin.Forms.Image;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The content tree is fixed at construction; after that, only bindings and
    /// OnBindingContextChanged update it when a comment view model is bound.
    /// </summary>
    public class CommentContentView : ContentView
    {
        /// <summary>
        /// The factory is kept for OnBindingContextChanged, where it wraps the like and author tap
        /// handlers into commands. Build runs here, so every Assign-captured field exists before
        /// any binding context can be set.
        /// </summary>
        public CommentContentView(IChangeableCommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
            Build();
        }

        /// <summary>
        /// Null whenever the binding context is missing or is not a SocialCommentViewModel;
        /// OnBindingContextChanged then skips all setup.
        /// </summary>
        private SocialCommentViewModel ViewModel => this.BindingContext as SocialCommentViewModel;
        
        #region Html Views

        /// <summary>
        /// A 36 by 36 avatar. Its width plus the 10-unit spacing of AuthorLayout gives the 46-unit
        /// left offset used for the body, the removed-comment text and the actions, so they line up
        /// under the name. Its source is set in OnBindingContextChanged, not bound.
        /// </summary>
        private CircleImage AuthorImage => new CircleImage
        {
            Aspect = Aspect.AspectFill,
            DisableRipple = true,
            HeightRequest = 36,
            HorizontalOptions = LayoutOptions.Start,
            StrokeColor = Color.White,
            StrokeWidth = 1,
            VerticalOptions = LayoutOptions.Start,
            WidthRequest = 36
        }.Assign(out _authorImage);

        /// <summary>
        /// Body is bound to FormattedText, so the view model supplies spans rather than plain text.
        /// OnBindingContextChanged attaches the at-mention behavior to the instance captured here.
        /// </summary>
        private Label MainBodyLabel =>
            new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 0)
            }
            .Assign(out _mainBodyLabel)
            .Bind(Label.FormattedTextProperty, nameof(SocialCommentViewModel.Body));
        
        /// <summary>
        /// Shown by ShowLoadPreviousButton. The label has no tap of its own; the enclosing
        /// AdditionalRepliesLayout runs UnrollRepliesCommand.
        /// </summary>
        private Label ViewPreviousRepliesLabel => new Label
        {
            HeightRequest = 18,
            Style = Styles.CommentAccentTextLabel,
            Text = "View previous replies",
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
        }
            .Bind(IsVisibleProperty, nameof(SocialCommentViewModel.ShowLoadPreviousButton));

        /// <summary>
        /// Paired with ViewTotalRepliesLabel inside LoadMoreRepliesLayout. This label binds
        /// HasAdditionalRepliesAndHasLoadedSome directly and the total label binds it through
        /// BooleanNegation, so the two texts swap places as that value changes.
        /// </summary>
        private Label ViewNextRepliesLabel => new Label
        {
            HeightRequest = 18,
            Style = Styles.CommentAccentTextLabel,
            Text = "View next replies",
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
        }
            .Bind(IsVisibleProperty, nameof(SocialCommentViewModel.HasAdditionalRepliesAndHasLoadedSome));

        /// <summary>
        /// Read twice, once by AdditionalRepliesLayout and once by LoadMoreRepliesLayout, and each
        /// read builds a separate label. It captures no field and relies only on bindings, so two
        /// copies work. The text comes from TotalReplies through a converter.
        /// </summary>
        private Label ViewTotalRepliesLabel => new Label
        {
            HeightRequest = 18,
            Style = Styles.CommentAccentTextLabel,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
        }
            .Bind(Label.TextProperty, nameof(SocialCommentViewModel.TotalReplies), converter: FuncValueConverters.TotalRepliesToViewRepliesText)
            .Bind(IsVisibleProperty, nameof(SocialCommentViewModel.HasAdditionalRepliesAndHasLoadedSome), converter: FuncValueConverters.BooleanNegation)
            ;

        /// <summary>
        /// A right-aligned like count, shown only when liking is enabled and there is at least one
        /// like. Tapping it runs WhoLikesCommentCommand with the view model as parameter, as wired
        /// in OnBindingContextChanged.
        /// </summary>
        private Label ViewTotalLikesLabel => new Label
        {
            Margin = new Thickness(0,0,5,0),
            HorizontalOptions = LayoutOptions.EndAndExpand,
            VerticalOptions = LayoutOptions.End,
            Style = Styles.CommentMetaTextLabel,
        }
            .Bind(Label.TextProperty, nameof(SocialCommentViewModel.TotalLikes), converter: FuncValueConverters.TotalLikesToText)
            .Bind(IsVisibleProperty, nameof(SocialCommentViewModel.LikingEnabledAndThereIsAtLeastOneLike))
            .TapGesture(g => g.Assign(out _tappedWhoLikesComment))
            ;

        /// <summary>
        /// Fixed text with no binding of its own; it is shown or hidden together with
        /// RemovedCommentLayout.
        /// </summary>
        private Label RemovedCommentLabel => 
            new Label
            {
                Text = "This comment has been removed",
                Style = Styles.CommentBody
            };
        
        /// <summary>
        /// Receives the same friendly creation date as CreateDateLabel, written in
        /// OnBindingContextChanged.
        /// </summary>
        private Label RemoveCommentDateLabel => 
            new Label
            {
                Style = Styles.CommentMetaTextLabel,
            }
                .Assign(out _removeCommentDateLabel);
        
        /// <summary>
        /// Tail truncation keeps a long name on one line beside the date. The text is set
        /// imperatively, with the display name falling back to the user name.
        /// </summary>
        private Label DisplayNameLabel => 
            new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = Styles.CommentDisplayName,
                VerticalOptions = LayoutOptions.StartAndExpand
            }
                .Assign(out _displayNameLabel);
        
        private Label CreateDateLabel =>
            new Label
            {
                HorizontalOptions = LayoutOptions.End,
                MinimumWidthRequest = 200,
                Style = Styles.CommentMetaTextLabel,
                VerticalOptions = LayoutOptions.End
            }
            .Assign(out _createDateLabel);

        private Label AuthorJobRoleLabel =>
            new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Style = Styles.CommentMetaTextLabel,
                VerticalOptions = LayoutOptions.Center
            }
                .Assign(out _authorJobRoleLabel);

        /// <summary>
        /// With HeightRequest 0 the background colour has no area to paint, so this view adds only
        /// its 10-unit top margin below the removed-comment date. OnBindingContextChanged makes it
        /// visible only for the last comment.
        /// </summary>
        private BoxView CommentContentDivider =>
            new BoxView()
            {
                Margin = new Thickness(0, 10, 0, 0),
                HeightRequest = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            }
                .SetDynamicResourceFluent(VisualElement.BackgroundColorProperty, "CommentDividerColor")
                .Assign(out _commentContentDivider);
        
        /// <summary>
        /// A one-unit rule under the whole comment. OnBindingContextChanged hides it for replies,
        /// which removes its space, and sets opacity 0 for the last comment, which keeps the space
        /// but draws nothing.
        /// </summary>
        private BoxView CommentContainerDivider =>
            new BoxView()
            {
                Margin = new Thickness(0, 15, 0, 0),
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            }
                .SetDynamicResourceFluent(VisualElement.BackgroundColorProperty, "CommentDividerColor")
                .Assign(out _commentContainerDivider);
        
        /// <summary>
        /// ItemsSource and IsVisible both bind to Replies, and the RepliesCountOverMinimum
        /// converter decides from that collection whether the repeater shows. The captured instance
        /// is the one GetViewForComment searches.
        /// </summary>
        private CommentRepeaterStackLayout RepliesStackLayout =>
            new CommentRepeaterStackLayout()
            {
                VerticalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Vertical,
                Spacing = 0
         
            }
                .Assign(out _repliesStackLayout)
                .Bind(CommentRepeaterStackLayout.ItemsSourceProperty, nameof(SocialCommentViewModel.Replies))
                // Hide/Show Replies stack layout
                .Bind(IsVisibleProperty, nameof(SocialCommentViewModel.Replies), converter: FuncValueConverters.RepliesCountOverMinimum)
                ;
            
        /// <summary>
        /// IsRunning is fixed at true and only IsVisible follows LoadingReplies, so the spinner
        /// animates whenever it is shown. It is read by two layouts, which gives two independent
        /// indicators. The left margin is 8 on iOS and -6 on other platforms.
        /// </summary>
        private ActivityIndicator LoadingRepliesActivityIndicator => new ActivityIndicator()
        {
            HeightRequest = 13,
            IsRunning = true,
            VerticalOptions = LayoutOptions.Center,
            Margin = DeviceInfo.Platform == DevicePlatform.iOS ? 
                new Thickness(8, 4, 0, 0) :
                new Thickness(-6, 4, 0, 0),
        }
            .SetDynamicResourceFluent(ActivityIndicator.ColorProperty, "SecondaryBodyColor")
            .Bind(IsVisibleProperty, nameof(SocialCommentViewModel.LoadingReplies));

        #endregion

        #region Layout Sections

              /// <summary>
              /// A left padding of 46 aligns the placeholder with the body text of comments that
              /// are not removed. Its visibility and that of the inner stack in
              /// CommentMainContentLayout come from two status converters over the same Status
              /// value.
              /// </summary>
              private StackLayout RemovedCommentLayout => 
            new StackLayout
            {
                Padding = new Thickness(46, 0, 15, 0),
                Spacing = 0,
                Children =
                {
                    RemovedCommentLabel,
                    RemoveCommentDateLabel,
                    CommentContentDivider
                }
            }.Bind(IsVisibleProperty, nameof(SocialCommentViewModel.Status), converter: FuncValueConverters.CommentStatusToIsDeletedFromThread);

        /// <summary>
        /// The outer stack itself is never hidden. Only the inner stack with the header and body is
        /// bound to Status, so the actions area below still appears for a removed comment.
        /// </summary>
        private StackLayout CommentMainContentLayout => 
            new StackLayout
            {
                Children =
                {
                    // Show author and text
                    new StackLayout
                    {
                        Children =
                        {
                            CommentHeaderLayout,
                            MainCommentContentLayout
                        }
                    }
                        .Bind(IsVisibleProperty, nameof(SocialCommentViewModel.Status), converter: FuncValueConverters.CommentStatusToIsNotDeletedFromThread)
                }
            };

        /// <summary>
        /// Rows from top to bottom: the previous-replies link, the load error row, the loaded
        /// replies, the next-replies link and the reply box. Each row manages its own visibility
        /// through bindings or OnBindingContextChanged.
        /// </summary>
        private StackLayout CommentActionsLayout => 
            new StackLayout
            {
                Margin = new Thickness(46, 0, 0, 0),
                Children =
                {
                    AdditionalRepliesLayout,
                    UnableToLoadLayout,
                    RepliesStackLayout,
                    LoadMoreRepliesLayout,
                    PostReplyLayout
                }
            };

        /// <summary>
        /// Holds the name, date and job role. Its own tap recognizer and the one on the enclosing
        /// AuthorLayout both run OnAuthor_Tapped.
        /// </summary>
        private StackLayout AuthorLabelsLayout =>
            // Labels
            new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    // Name and date
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        VerticalOptions = LayoutOptions.Center,
                        Children =
                        {
                            DisplayNameLabel,
                            CreateDateLabel,
                        }
                    },
                    // Job role
                    AuthorJobRoleLabel
                }
            }
            .TapGesture(g => g.Assign(out _tappedAuthorLabelsLayout));

        /// <summary>
        /// Tapping the avatar, or anywhere else in this row, goes to OnAuthor_Tapped through
        /// _tappedAuthorProfile.
        /// </summary>
        private StackLayout AuthorLayout =>
            new StackLayout
            {
                Spacing = 10,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    AuthorImage,
                    AuthorLabelsLayout
                }
            }
            .TapGesture(g => g.Assign(out _tappedAuthorProfile));

        /// <summary>
        /// Header row. EndAndExpand on the more-actions layout pushes it to the right edge, away
        /// from the author block.
        /// </summary>
        private StackLayout CommentHeaderLayout =>
            new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                Children =
                {
                    // Author
                    AuthorLayout,
                    ElilpseLayout
                }
            };
        
        /// <summary>
        /// Body and action row share the 46-unit inset. Like and reply sit at the start, 20 units
        /// apart, and ViewTotalLikesLabel takes the remaining width through EndAndExpand.
        /// </summary>
        private StackLayout MainCommentContentLayout => new StackLayout
        {
            Margin = new Thickness(46, 0, 0, 0),
            Spacing = 0,
            Children =
            {
               MainBodyLabel,
               new StackLayout // View totals
               {
                   Margin = new Thickness(0, 9, 0, 5),
                   Orientation = StackOrientation.Horizontal,
                   Spacing = 20,
                   Children =
                   {
                       LikeLayout,
                       ReplyLayout,
                       ViewTotalLikesLabel
                   }
               }
            }
        };

        /// <summary>
        /// Two heart images share one slot: the empty one binds UserLiked through BooleanNegation
        /// and the filled one binds it directly. The filled heart is captured so OnLike_Tapped can
        /// pulse it. The whole group is hidden when LikingEnabled is false.
        /// </summary>
        private StackLayout LikeLayout => new StackLayout()
        {
            Children =
            {
                new Image{
                    WidthRequest = 12,
                    HeightRequest = 12,
                    Margin = new Thickness(0,2,4,0),
                    VerticalOptions = LayoutOptions.Center,
                    Source = "heartEmpty.png"
                }.Bind(IsVisibleProperty, 
                    nameof(SocialCommentViewModel.UserLiked),
                    converter: FuncValueConverters.BooleanNegation
                ),
                new Image{
                    WidthRequest = 12,
                    HeightRequest = 12,
                    Margin = new Thickness(0,2,4,0),
                    VerticalOptions = LayoutOptions.Center,
                    Source = "heartFilled.png"
                }
                .Assign(out _likedImage)
                .Bind(IsVisibleProperty, nameof(SocialCommentViewModel.UserLiked)),
                new Label{
                        Text = "Like",
                        Style = Styles.CommentActionLabel,
                        VerticalOptions = LayoutOptions.End
                    }
            },
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.Start,
            Spacing = 0,

        }
            .Assign(out _likeLayout)
            .TapGesture(g => g.Assign(out _tappedLike));
        
        /// <summary>
        /// Reply icon and label. Tapping runs PostReplyCommand, the same command as the reply box,
        /// and the group is hidden when CanReply is false.
        /// </summary>
        private StackLayout ReplyLayout => new StackLayout()
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Spacing = 0,
            Children =
            {
                new Image{
                        WidthRequest = 13,
                        HeightRequest = 13,
                        Margin = new Thickness(0,2,4,0),
                        VerticalOptions = LayoutOptions.Center,
                        Source = "reply.png"
                },
                new Label{
                        Text = "Reply",
                        Style = Styles.CommentActionLabel,
                        VerticalOptions = LayoutOptions.End
                }
            }
        }
            .TapGesture(g => g.Assign(out _tappedReply))
            .Assign(out _replyLayout);

        /// <summary>
        /// The more-actions button, with PopupMenuEffect attached; its tap runs
        /// CommentActionCommand with the view model as parameter. The padding around the small icon
        /// widens the area that takes the tap, and the -5 right margin pulls it toward the edge.
        /// </summary>
        private StackLayout ElilpseLayout => new StackLayout()
        {
            Children =
            {
                new Image{ Source = "more.png" }
            },
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.EndAndExpand,
            Padding = new Thickness(10,8,10,10),  
            Margin = new Thickness(0, 0, -5, 0),
        }
            .Effects(new PopupMenuEffect())
            .TapGesture(g => g.Assign(out _tappedCommentAction))
            .Assign(out _elilpseLayout);        

        /// <summary>
        /// A tap anywhere on the row runs LoadNextRepliesCommand. The row itself shows only while
        /// ShowLoadNextButton is true.
        /// </summary>
        private StackLayout LoadMoreRepliesLayout => new StackLayout()
        {

            Margin = new Thickness(0,13,0,0),
            Orientation = StackOrientation.Horizontal,
            Spacing = 0,
            Children =
            {
                ViewNextRepliesLabel,
                ViewTotalRepliesLabel,
                LoadingRepliesActivityIndicator
            }
        }
            .TapGesture(g => g.Assign(out _tappedLoadNextReplies))
            .Bind(IsVisibleProperty, nameof(SocialCommentViewModel.ShowLoadNextButton));

        /// <summary>
        /// Drawn like a rounded text field but never edited. A tap anywhere runs PostReplyCommand,
        /// and the current user's avatar sits at its left.
        /// </summary>
        private StackLayout PostReplyLayout => new StackLayout()
        {
            Margin = new Thickness(0, 20, 0, 0),
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Spacing = 5,
            Children =
            {
                new CircleImage{
                    Aspect = Aspect.AspectFill,
                    HeightRequest = 36,
                    HorizontalOptions = LayoutOptions.Start,
                    StrokeColor = Color.White,
                    StrokeWidth = 1,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 36
                }.Assign(out _currentUserCircleImage),
                new AbsoluteLayout
                {
                    HeightRequest = 34,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Children =
                    {
                        // Line
                        new BoxView
                        {
                            // The outer pill is 34 high at full proportional width, and a radius
                            // of 17 is half its height, so the ends are fully round. The white box
                            // sits at y 1 with height 32 and radius 16, inset 1 unit each side by
                            // its margin, which leaves a 1-unit outline in CommentDividerColor.
                            // The label is placed at proportional position (0, 0.5) at its natural
                            // size, so it sits at the left and is centred vertically.
                            CornerRadius = 17,
                        }
                            .SetDynamicResourceFluent(VisualElement.BackgroundColorProperty, "CommentDividerColor")
                            .AbsoluteBounds(0, 0, 1, 34)
                            .AbsoluteFlags(AbsoluteLayoutFlags.WidthProportional),
                        // White inner
                        new BoxView
                        {
                            Margin = new Thickness(1, 0, 1, 0),
                            BackgroundColor = Color.White,
                            CornerRadius = 16,
                        }
                            .AbsoluteBounds(0, 1, 1, 32)
                            .AbsoluteFlags(AbsoluteLayoutFlags.WidthProportional),
                        // Color Text
                        new Label{
                                Margin = new Thickness(17,0,0,0),
                                Style = Styles.CommentCallToAction,
                                Text ="Write a reply",
                            }
                            .AbsoluteBounds(0, 0.5, -1, -1)
                        .AbsoluteFlags(AbsoluteLayoutFlags.PositionProportional)
                }
            }
            }
        }
            .Bind(IsVisibleProperty, nameof(SocialCommentViewModel.CommentIsNotDeletedAndThereIsAtLeastOneReply))
            .TapGesture(g => g.Assign(out _tappedPostReply));
        
        /// <summary>
        /// Shown while LoadRepliesError is true. Tapping either label retries through
        /// UnrollRepliesCommand, the same command as the previous-replies row.
        /// </summary>
        private StackLayout UnableToLoadLayout => new StackLayout
        {
            Margin = new Thickness(0, 13, 0, 0),
            Orientation = StackOrientation.Horizontal,
            Spacing = 6,
            Children =
                {
                new Label
                {
                    HeightRequest = 18,
                    Style = Styles.CommentMetaTextLabel,
                    Text = "Cannot load more replies",
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                },
                new Label
                {
                    HeightRequest = 18,
                    Style = Styles.CommentAccentTextLabel,
                    Text = "Retry",
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                },
            }
        }
            .Bind(IsVisibleProperty, nameof(SocialCommentViewModel.LoadRepliesError))
            .TapGesture(g => g.Assign(out _tappedRetryReplies));
        
        /// <summary>
        /// Shown by HasAdditionalReplies; tapping runs UnrollRepliesCommand. It holds its own
        /// copies of the total-replies label and the spinner.
        /// </summary>
        private StackLayout AdditionalRepliesLayout => new StackLayout
        {
            Margin = new Thickness(0, 13, 0, 0),
            Orientation = StackOrientation.Horizontal,
            Spacing = 0,
            Children =
                {
                    ViewPreviousRepliesLabel,
                ViewTotalRepliesLabel,
                LoadingRepliesActivityIndicator
                }
        }
            .Bind(IsVisibleProperty, nameof(SocialCommentViewModel.HasAdditionalReplies))
            .TapGesture(g => g.Assign(out _tappedUnrollReplies));
            
        #endregion
        
        #region Constructor

        /// <summary>
        /// Reads each view getter once. Every read builds a new view and overwrites any field it
        /// assigns, so a second read of an Assign getter would leave that field pointing at a view
        /// that is not on screen.
        /// </summary>
        private void Build()
        {
            // The 25-unit top padding applies to every comment, replies included.
            var commentContentViewStackLayout = new StackLayout
            {
                Padding = new Thickness(0, 25, 0, 0),
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    RemovedCommentLayout,
                    CommentMainContentLayout,
                    CommentActionsLayout,
                    CommentContainerDivider,
                }
            };
            Content = commentContentViewStackLayout;
        }

        #endregion
        
        #region Methods     
        /// <summary>
        /// Runs on every binding context change. Values that are not bound are copied only here, so
        /// later changes to those view model properties show only after the context changes again.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if(ViewModel != null)
            {
                _atMentionTappedBehavior = new AtMentionTappedBehavior();
                _mainBodyLabel.Behaviors.Add(_atMentionTappedBehavior);
                _atMentionTappedBehavior.Command = ViewModel.NavigateToAtMentionContactCommand;
                // Both avatars go through UserProfilePictureSourceValueConvert, which falls back
                // to the bundled default picture.
                _authorImage.Source = UserProfilePictureSourceValueConvert(ViewModel.Author);
                _authorJobRoleLabel.Text = ViewModel.Author.JobRole;
                _createDateLabel.Text = ViewModel.CreateDate.ToFriendlyDate();
                _removeCommentDateLabel.Text = ViewModel.CreateDate.ToFriendlyDate();
                // The display name wins and the user name is used when it is null. An empty
                // display name is kept, because ?? tests only for null.
                _displayNameLabel.Text = ViewModel.Author?.DisplayName ?? ViewModel.Author?.UserName;
                // For example, a top-level last comment gets opacity 0 but stays visible, so its
                // spacing remains, while a reply hides this divider entirely.
                _commentContainerDivider.Opacity = ViewModel.IsLastComment ? 0 : 1;
                _commentContainerDivider.IsVisible = !ViewModel.IsReply;
                _commentContentDivider.IsVisible = ViewModel.IsLastComment;
                _likeLayout.IsVisible = ViewModel.LikingEnabled;
                _replyLayout.IsVisible = ViewModel.CanReply;
                // A null Links, an empty list, or links where none is IsDelete, IsPost or IsReport
                // all hide the more-actions button.
                _elilpseLayout.IsVisible = ViewModel.Links != null && ViewModel.Links.Any(link => link.IsDelete || link.IsPost || link.IsReport);
                _currentUserCircleImage.Source = UserProfilePictureSourceValueConvert(ViewModel.CurrentUser);
                // The injected factory wraps the local async handlers for the like and author
                // taps. The other recognizers take view model commands directly.
                _tappedLike.Command = _commandFactory.CreateSingleExecuteAsync(OnLike_Tapped);
                _tappedAuthorProfile.Command = _commandFactory.CreateSingleExecuteAsync(OnAuthor_Tapped);
                _tappedAuthorLabelsLayout.Command = _commandFactory.CreateSingleExecuteAsync(OnAuthor_Tapped);
                _tappedReply.Command = ViewModel.PostReplyCommand;
                _tappedPostReply.Command = ViewModel.PostReplyCommand;
                // The retry row and the previous-replies row share UnrollRepliesCommand.
                _tappedRetryReplies.Command = ViewModel.UnrollRepliesCommand;
                _tappedCommentAction.Command = ViewModel.CommentActionCommand;
                _tappedUnrollReplies.Command = ViewModel.UnrollRepliesCommand;
                _tappedLoadNextReplies.Command = ViewModel.LoadNextRepliesCommand;
                _tappedWhoLikesComment.Command = ViewModel.WhoLikesCommentCommand;
                // Only these two recognizers pass the view model as parameter; the others leave
                // CommandParameter unset.
                _tappedCommentAction.CommandParameter = ViewModel;
                _tappedWhoLikesComment.CommandParameter = ViewModel;
            }
        }

        /// <summary>
        /// Checks CanExecute with a null parameter, runs the command and then pulses the author
        /// avatar; if the command cannot execute, nothing happens and nothing animates. The pulse
        /// targets _authorImage even when the tap came from the labels.
        /// </summary>
        private async Task OnAuthor_Tapped()
        {
            if(ViewModel.NavigateToAuthorProfileCommand.CanExecute(null))
            {
                ViewModel.NavigateToAuthorProfileCommand.Execute(null);
                await _authorImage.Pulse();
            }
        }

        /// <summary>
        /// Delegates to the replies repeater, so the search by searchId runs over nested reply
        /// views, and the result is whatever that repeater's lookup returns.
        /// </summary>
        public async Task<CommentContentView> GetViewForComment(int searchId)
        {
            return await _repliesStackLayout.GetViewForComment(searchId);
        }

        private async Task OnLike_Tapped()
        {
            // isLiking is read before the toggle command runs, so it reflects the state at the
            // moment of the tap. For example, UserLiked false gives isLiking true and the filled
            // heart pulses; UserLiked true gives false and nothing animates.
            bool isLiking = ViewModel.UserLiked != true;
            if (ViewModel.ToggleCommentLikeCommand.CanExecute(ViewModel))
            {
                ViewModel.ToggleCommentLikeCommand.Execute(ViewModel);
            }
            if (isLiking)
            {
                await _likedImage.Pulse();
            }
        }

        /// <summary>
        /// Accepts a UserProfile or a UserViewModel; any other value, including null, yields the
        /// default picture name. A null or empty URL also maps to the default. For example, a
        /// profile with a real URL returns that URL rebuilt through ImageUrl at size S.
        /// </summary>
        private string UserProfilePictureSourceValueConvert(object value)
        {
            const string defaultImage = "default_profile_pic.png";

            var newValue = defaultImage;
            if (value is UserProfile up){ newValue = string.IsNullOrEmpty(up.ProfilePictureUrl) ? defaultImage : up.ProfilePictureUrl; }
            if (value is UserViewModel uvm){ newValue = string.IsNullOrEmpty(uvm.ProfilePictureUrl) ? defaultImage : uvm.ProfilePictureUrl; }
            // Comparing with the default name is how the method tells whether a real URL was
            // found, so a URL string equal to that name would also skip resizing.
            if (newValue != defaultImage)
            {
                newValue = new ZendaLio.Portable.ImageUrl(newValue).WithSize(ImageSize.S).ToString();
            }
            
            return newValue;
        }

        #endregion

        /// <summary>
        /// Views captured by Assign during Build. OnBindingContextChanged and the tap handlers
        /// write to or animate these exact instances.
        /// </summary>
        private Label _mainBodyLabel;
        private Label _authorJobRoleLabel;
        private Label _removeCommentDateLabel;
        private Label _displayNameLabel;
        private Label _createDateLabel;
        private CircleImage _authorImage;
        private CircleImage _currentUserCircleImage;
        private Image _likedImage;
        private BoxView _commentContentDivider;
        private BoxView _commentContainerDivider;
        private CommentRepeaterStackLayout _repliesStackLayout;
        private StackLayout _elilpseLayout;
        private StackLayout _likeLayout;
        private StackLayout _replyLayout;
        /// <summary>
        /// Recognizers captured from TapGesture calls in the getters; each has no Command until a
        /// view model is bound.
        /// </summary>
        private TapGestureRecognizer _tappedLike;
        private TapGestureRecognizer _tappedReply;
        private TapGestureRecognizer _tappedPostReply;
        private TapGestureRecognizer _tappedRetryReplies;
        private TapGestureRecognizer _tappedAuthorProfile;
        private TapGestureRecognizer _tappedCommentAction;
        private TapGestureRecognizer _tappedUnrollReplies;
        private TapGestureRecognizer _tappedLoadNextReplies;
        private TapGestureRecognizer _tappedWhoLikesComment;
        private TapGestureRecognizer _tappedAuthorLabelsLayout;
        /// <summary>
        /// Replaced with a new instance each time a non-null view model is bound.
        /// </summary>
        private AtMentionTappedBehavior _atMentionTappedBehavior;
        /// <summary>
        /// Used only in OnBindingContextChanged, to build the like and author commands.
        /// </summary>
        private IChangeableCommandFactory _commandFactory;
    }
}
