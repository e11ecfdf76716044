/*
 * Two square hero views for a content preview item, one showing an image and one showing a video.
 * Both are sized to the screen width minus a margin on each side. The image view sets its source
 * from the bound view model's image URL each time the binding context changes. The video view
 * stacks a full-size video element and a centred translucent play button in an absolute layout.
 * Tapping the layout runs the navigate command, and the button runs the enter-fullscreen command
 * with the binding context as its parameter.
 */
using System;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.ListItemViews.Hero
{
    public sealed class HeroImageView : TabImageView
    {
        /// <summary>
        /// For example, a 375 screen width with a 16 margin gives 375 - 32 = 343. The height reuses
        /// this value, so the view is square.
        /// </summary>
        private static readonly double _heroWidth = Styles.ScreenWidth - 2 * Styles.HorizontalMargin;
        private static readonly double _heroHeight = _heroWidth;
        private IContentPreviewItemViewModel ViewModel => BindingContext as IContentPreviewItemViewModel;
        
        public HeroImageView()
        {
            Aspect = Aspect.AspectFill;
            HeightRequest = _heroHeight;
            WidthRequest = _heroWidth;
            this.SetDynamicResourceFluent(BackgroundColorProperty, nameof(Styles.SoftBackgroundColor));
            this.BindTapGesture(nameof(ViewModel.NavigateToContentCommand));
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // If the context is null or is another type, the previous Source is left in place.
            if (ViewModel == null) return;
            Source = GetHeroImage(ViewModel.ImageUrl);
        }

        private ImageSource GetHeroImage(string url)
        {
            // A null or empty URL clears the image. A relative or malformed URL makes the Uri
            // constructor throw.
            if (string.IsNullOrEmpty(url))
                return null;

            var uriImageSource = new UriImageSource { Uri = new Uri(url) };
        
            // On iOS the URI source is wrapped in HeroImageSource. Every other platform uses it
            // directly.
            return Device.RuntimePlatform switch
            {
                Device.iOS => new HeroImageSource { UriImageSource = uriImageSource },
                _ => uriImageSource
            };
        }
    }
    public sealed class HeroVideoView: ContentView
    {
        private static readonly double _heroWidth = Styles.ScreenWidth - 2 * Styles.HorizontalMargin;
        private static readonly double _heroHeight = _heroWidth;
        /// <summary>
        /// With a 343 height, the button is 68.6 wide and has 17.15 of padding.
        /// </summary>
        private static readonly double _playButtonSize = _heroHeight / 5;
        private static readonly double _playButtonPadding = _playButtonSize / 4;
        /// <summary>
        /// The cast happens before the division, so 68.6 becomes 68 and the radius is 34. A radius
        /// of half the size makes the button a circle.
        /// </summary>
        private static readonly int _playButtonCornerRadius = (int)_playButtonSize/2;
        private ContentPreviewItemViewModel ViewModel => (BindingContext as ContentPreviewItemViewModel);
        
        public HeroVideoView()
        {
            Build();
            HeightRequest = _heroHeight;
            WidthRequest = _heroWidth;
        }

        private void Build()
        {
            var absoluteLayout = new AbsoluteLayout
            {
                HeightRequest = _heroHeight,
                WidthRequest = _heroWidth,
                Children =
                {
                    VideoElement,
                    PlayIcon
                }
            };
            // A tap anywhere on the layout navigates, except on the play button, which has its own
            // command.
            Content =  absoluteLayout.BindTapGesture(nameof(ViewModel.NavigateToContentCommand));
        }

        /// <summary>
        /// Each read of this property builds a new element, and Build reads it only once. The
        /// proportional bounds 0,0,1,1 make it fill the layout. Fullscreen is bound two-way so the
        /// player can write its state back to the view model.
        /// </summary>
        private PreviewVideoView VideoElement => new PreviewVideoView
        {
                    HeightRequest = _heroHeight,
                    WidthRequest = _heroWidth
        }
        .AbsoluteBounds(0,0,1,1)
        .AbsoluteFlags(AbsoluteLayoutFlags.All)
        .Bind(MediaView.FeaturedImageUrlProperty, $"{nameof(ViewModel.ImageUrl)}")
        .Bind(MediaView.FilenameProperty, $"{nameof(ViewModel.Video)}.{nameof(ViewModel.Video.FileName)}")
        .Bind(MediaView.SourceProperty, nameof(ViewModel.AuthenticatedVideoSource))
        .Bind(PreviewVideoView.IsPlayingProperty, nameof(ViewModel.IsPlaying))
        .Bind(PreviewVideoView.IsLiveProperty, nameof(ViewModel.IsLive))
        .Bind(VideoView.IsFullscreenProperty, nameof(ViewModel.IsFullscreen), BindingMode.TwoWay)
        .Bind(PreviewVideoView.IsCleanedUpProperty, nameof(ViewModel.IsCleanedUp));

        /// <summary>
        /// The bounds .5,.5 with PositionProportional centre the button, and its size comes from
        /// the width and height requests. The parameter path "." passes the whole binding context
        /// to the command.
        /// </summary>
        private ImageButton PlayIcon => new ImageButton
            {
                Padding = _playButtonPadding,
                WidthRequest = _playButtonSize,
                HeightRequest = _playButtonSize,
                CornerRadius = _playButtonCornerRadius,
                BackgroundColor = Color.White.MultiplyAlpha(0.3f),
                Source = new FontImageSource
                {
                    FontFamily = Styles.ThriveIconFontFamily,
                    Glyph = "\uE82B",
                    Color = Color.White
                }
            }
            .AbsoluteBounds(.5,.5)
            .AbsoluteFlags(AbsoluteLayoutFlags.PositionProportional)
            .BindCommand(nameof(ViewModel.EnterFullscreenCommand), parameterPath: ".");
    }
}
