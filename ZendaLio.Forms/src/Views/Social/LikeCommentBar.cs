/*
 * Builds a horizontal bar of like and comment controls for a post, bound to a SocialViewModel set
 * as the binding context. The constructor calls Build, which reads each element property once;
 * those properties create the controls and store references in the private fields.
 * OnBindingContextChanged then uses those fields to set visibility from the view model's enabled
 * flags and to attach commands to every tap recognizer. Like taps go through the view model's
 * toggle command, while comment taps are raised as events for the host page to handle.
 */
using ZendaLio.Forms.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Social;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Markup;

namespace ZendaLio.Forms.Views.Social {
    public class LikeCommentBar: ContentView {
        /// <summary>
        /// Null when the binding context is not a SocialViewModel; the handlers and bindings all
        /// read through this property.
        /// </summary>
        private SocialViewModel ViewModel => base.BindingContext as SocialViewModel;
        public event EventHandler<EventArgs> CommentsLabelTapped;
        public event EventHandler<EventArgs> CommentsIconTapped;

        /// <summary>
        /// Wraps the tap handlers in commands each time the binding context changes.
        /// </summary>
        IChangeableCommandFactory _commandFactory;
        TapGestureRecognizer _tappedLike;
        TapGestureRecognizer _tappedComment;
        TapGestureRecognizer _tappedPromptComment;
        TapGestureRecognizer _tappedPromptLike;
        TapGestureRecognizer _tappedTotalLikes;
        TapGestureRecognizer _tappedTotalComments;
        StackLayout _likeActionLayout;
        Image _likeIcon;
        Image _commentIcon;
        Image _statsOvalImage;
        Label _promptLikeLabel;
        Label _promptCommentLabel;

        /// <summary>
        /// Null and false both map to the empty heart, so an unknown like state looks the same as
        /// not liked.
        /// </summary>
        FuncConverter<bool?, string> UserLikedImageConverter = new FuncConverter<bool?, string>(userLiked => {
            if(userLiked == null || userLiked == false)
                return "heartEmpty.png";

            return "heartFilled.png";
        });
        /// <summary>
        /// Returns one font glyph when the user has not commented and another when they have; the
        /// glyph is drawn with the icon font set up in CommentActionLayout.
        /// </summary>
        FuncConverter<bool?, string> UserCommentedImageConverter = new FuncConverter<bool?, string>(userCommented => {
            if(userCommented == null || userCommented == false)
                return "\ue808";

            return "\ue807";
        });
        /// <summary>
        /// Pluralises by count: 1 gives "1 Like", 0 gives "0 Likes", 3 gives "3 Likes". Null gives
        /// an empty label.
        /// </summary>
        FuncConverter<int?, string> TotalLikesConverter = new FuncConverter<int?, string>(totalLikes => {
            if(totalLikes == null)
                return string.Empty;

            return $"{totalLikes.Value} Like{(totalLikes.Value == 1 ? "" : "s")}";
        });
        FuncConverter<int?, string> TotalCommentsConverter = new FuncConverter<int?, string>(totalcomments => {
            if(totalcomments == null)
                return string.Empty;

            return $"{totalcomments.Value} Comment{(totalcomments.Value == 1 ? "" : "s")}";
        });

        public LikeCommentBar(IChangeableCommandFactory commandFactory) {
            _commandFactory = commandFactory;
            Build();
        }

        /// <summary>
        /// Each child property builds a new element and overwrites its field, so Build must run
        /// exactly once, before OnBindingContextChanged reads those fields.
        /// </summary>
        void Build() {
            Content = new StackLayout {
                Padding = new Thickness(15, 10),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Children = {
                    LikeActionLayout,
                    CommentActionLayout,
                    PromptCommentLabel,
                    PromptLikeLabel,
                    SocialStatsLayout,
                }
            }.SetDynamicResourceFluent(BackgroundColorProperty, "TextBackgroundColor");
        }

        /// <summary>
        /// The prompt labels fill the space of a disabled feature. With liking enabled and
        /// commenting disabled, the like icon and "Like this post" show, while the comment icon and
        /// "Add a comment" are hidden. The oval separator shows only when both are enabled.
        /// </summary>
        protected override void OnBindingContextChanged() {
            _likeActionLayout.IsVisible = ViewModel.LikingEnabled;
            _commentIcon.IsVisible = ViewModel.CommentingEnabled;
            _promptLikeLabel.IsVisible = !ViewModel.CommentingEnabled;
            _promptCommentLabel.IsVisible = !ViewModel.LikingEnabled;
            _statsOvalImage.IsVisible = ViewModel.LikesAndCommentsEnabled;

            // The like icon and the like prompt share one handler, as do the comment icon and the
            // comment prompt. The commands are rebuilt on every context change.
            _tappedLike.Command = _commandFactory.CreateSingleExecuteAsync(OnLikeIconTapped);
            _tappedComment.Command = _commandFactory.CreateSingleExecute(OnCommentsIconTapped);
            _tappedPromptComment.Command = _commandFactory.CreateSingleExecute(OnCommentsIconTapped);
            _tappedPromptLike.Command = _commandFactory.CreateSingleExecuteAsync(OnLikeIconTapped);
            // Uses the view model's own command directly rather than a factory wrapper.
            _tappedTotalLikes.Command = ViewModel.ShowWhoLikesCommand;
            _tappedTotalComments.Command = _commandFactory.CreateSingleExecute(OnCommentsLabelTapped);

            base.OnBindingContextChanged();
        }

        /// <summary>
        /// Runs the toggle only if the command allows it. It then pulses the heart only when the
        /// reported state is exactly false, so a null Social or a null UserLiked skips the
        /// animation. The state is checked after the toggle has run.
        /// </summary>
        private async Task OnLikeIconTapped() {
            if(ViewModel.ToggleUserLikedCommand.CanExecute(null))
                ViewModel.ToggleUserLikedCommand.Execute(null);

            if(ViewModel.Social != null && ViewModel.Social.UserLiked != null && ViewModel.Social.UserLiked == false)
                await _likeIcon.Pulse();
        }

        /// <summary>
        /// With commenting disabled, the tap is ignored and no event reaches listeners.
        /// </summary>
        private void OnCommentsLabelTapped() {
            if(ViewModel.CommentingEnabled)
                this.CommentsLabelTapped?.Invoke(this, EventArgs.Empty);
        }

        private void OnCommentsIconTapped() {
            if(ViewModel.CommentingEnabled)
                this.CommentsIconTapped?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Applies the same dynamic background resource to the view itself that Build applies to
        /// its inner layout.
        /// </summary>
        public void HandleRoundedCorners() {
            this.SetDynamicResourceFluent(BackgroundColorProperty, "TextBackgroundColor");
        }

        #region Layouts & Elements

       /// <summary>
       /// The tap recognizer covers the whole padded layout, not only the 25-unit icon, which
       /// enlarges the touch area.
       /// </summary>
       StackLayout LikeActionLayout => new StackLayout {
            Padding = new Thickness(0, 4, 8, 4),
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Orientation = StackOrientation.Horizontal,
            Children = {
                new Image {
                    HeightRequest = 25, WidthRequest = 25
                }.Bind(Image.SourceProperty, nameof(ViewModel.UserLiked), converter: UserLikedImageConverter).Assign(out _likeIcon),
            }
        }
        .TapGesture(g => g.Assign(out _tappedLike))
        .Assign(out _likeActionLayout);

        StackLayout CommentActionLayout => new StackLayout {
            Padding = new Thickness(0, 4, 4, 4),
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Orientation = StackOrientation.Horizontal,
            Children = {
                new Image {
                    // The glyph is bound to UserCommented, and its colour follows the
                    // CommentIconColor resource at runtime.
                    HeightRequest = 25, WidthRequest = 25,
                    Source = new FontImageSource { FontFamily = Styles.ThriveIconFontFamily, Size = 25 }
                        .SetDynamicResourceFluent(FontImageSource.ColorProperty, "CommentIconColor")
                        .Bind(FontImageSource.GlyphProperty, nameof(ViewModel.UserCommented), converter: UserCommentedImageConverter),
                }.Assign(out _commentIcon),
            }
        }
        .TapGesture(g => g.Assign(out _tappedComment));

        Label PromptCommentLabel => new Label {
            Margin = new Thickness(4, 0, 0, 0),
            HorizontalOptions = LayoutOptions.StartAndExpand,
            VerticalOptions = LayoutOptions.Center,
            Text = "Add a comment",
            Style = Styles.LikeCommentCommandLabel
        }
        .TapGesture(g => g.Assign(out _tappedPromptComment))
        .Assign(out _promptCommentLabel);

        /// <summary>
        /// The negative left margin offsets the like layout's right padding of 8, placing the text
        /// right after the heart.
        /// </summary>
        Label PromptLikeLabel => new Label {
            Margin = new Thickness(-8, 0, 0, 0),
            HorizontalOptions = LayoutOptions.StartAndExpand,
            VerticalOptions = LayoutOptions.Center,
            Style = Styles.LikeCommentCommandLabel,
            Text = "Like this post"
        }
        .TapGesture(g => g.Assign(out _tappedPromptLike))
        .Assign(out _promptLikeLabel);

        /// <summary>
        /// EndAndExpand pushes the like and comment totals to the right edge of the bar.
        /// </summary>
        StackLayout SocialStatsLayout => new StackLayout {
            Padding = new Thickness(0, 0, 8, 0),
            HorizontalOptions = LayoutOptions.EndAndExpand,
            VerticalOptions = LayoutOptions.Center,
            Orientation = StackOrientation.Horizontal,
            Spacing = 10,
            Children = {
                new Label {
                    // Tapping the likes total runs ShowWhoLikesCommand, attached in
                    // OnBindingContextChanged.
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    Style = Styles.SocialStatistics
                }
                .Bind(Label.TextProperty, nameof(ViewModel.TotalLikes), converter: TotalLikesConverter)
                .TapGesture(g => g.Assign(out _tappedTotalLikes)),
                new Image {
                    Source = "oval.png"
                }.Assign(out _statsOvalImage),
                new Label {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    Style = Styles.SocialStatistics
                }
                .Bind(Label.TextProperty, nameof(ViewModel.TotalCommentsAndReplies), converter: TotalCommentsConverter)
                .TapGesture(g => g.Assign(out _tappedTotalComments)),
            }
        };
        #endregion
    }
}
