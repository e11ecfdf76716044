/*
 * Renders a two-column grid cell natively on Android. The cell shows a featured image with an
 * optional bottom scrim, a content-type icon, a centred download badge, a title below the image
 * with a fade over its bottom edge, and an optional date row. The whole view tree and every size
 * are built once, from the screen width, when the control is first created. Each Renderer or
 * BindingContext change rebinds the cell from its ListItemViewModel: visibility, layout and text
 * are updated on the main thread before the image loads. Colours are reapplied on every draw.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Forms.Views;
using ZendaLio.Portable;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.Forms.Platform.Android;
using VS = ZendaLio.Forms.Views.Styles;
using ZendaLio.Droid.Views;
using Platform.Library.Droid.Extensions;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.TwoColumnListItemView), typeof(ZendaLio.Droid.Renderers.TwoColumnListItemViewRenderer))]

namespace ZendaLio.Droid.Renderers
{
    public class TwoColumnListItemViewRenderer : Xamarin.Forms.Platform.Android.ViewRenderer<TwoColumnListItemView, Android.Views.View>
    {
        const int NumColumns = 2;

        private CachedImageView _featuredImage;
        private ImageView _icon;
        private ImageView _downloadIcon;
        private LayoutIconNameConverter _iconNameConverter;
        private LayoutAcknowledgementIconNameConverter _acknowledgementIconNameConverter;
        private TextView _titleLabel;
        private TextView _clockLabel;
        private RelativeLayout _graduatedFillView;
        private RelativeLayout _clockLayout;
        private RelativeLayout _innerLayout;
        private RelativeLayout _textGradientLayout;
        private int _clockHeight;
        /// <summary>
        /// Cell sizes in pixels are computed once in OnElementChanged and reused by
        /// UpdateViewWithData when it lays out the title and fade again.
        /// </summary>
        private int _width;
        private int _height;
        private int _titleLabelFullHeight;

        // Render members replicating XF layout
        private int _textViewMargin;
        private int _imageHeight;
        private int _whiteShadeHeight;

        private Typeface _latoTypeface;

        public TwoColumnListItemViewRenderer(Context context) : base(context)
        {
            // The Lato typeface is loaded from assets once per renderer and shared by the title
            // and date labels.
            _latoTypeface = Typeface.CreateFromAsset(context.Assets, VS.Lato.FontStringToFilePath());
        }

        /// <summary>
        /// Colours are read from Styles on each draw, so the cell picks up their current values
        /// whenever it redraws. This only runs because SetWillNotDraw(false) is called when the
        /// control is created.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            // Set control colours before draw
            _titleLabel.SetTextColor(Styles.PrimaryBodyColor.ToAndroid());
            _featuredImage.SetBackgroundColor(Styles.SoftBackgroundColor.ToAndroid());
            _innerLayout.SetBackgroundColor(Styles.TextBackgroundColor.ToAndroid());

            // The fade goes from transparent to the text background colour, so the title blends
            // out at the bottom of the text area.
            var gradientDrawable = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[] { (int)Xamarin.Forms.Color.Transparent.ToAndroid(), (int)Styles.TextBackgroundColor.ToAndroid() });
            _textGradientLayout.Background = gradientDrawable;

            base.OnDraw(canvas);
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<TwoColumnListItemView> e)
        {
            // Views are built only once; a reused renderer keeps its tree and only passes the new
            // element on to the base.
            if (Control == null)
            {
                _iconNameConverter = new LayoutIconNameConverter();
                _acknowledgementIconNameConverter = new LayoutAcknowledgementIconNameConverter();

                var deviceInfoService = Xamarin.Forms.DependencyService.Get<IDeviceInfoService>();
                var pixelDensity = deviceInfoService.PixelDensity();
                var deviceScreenSize = deviceInfoService.DeviceScreenSize();
                var padding = Convert.ToInt32(3 * pixelDensity);

                // All sizes are device pixels derived from the screen width. Example at width 360
                // and density 3: padding is 9, cell width is (1080 - 2*2*9) / 2 = 522, and image
                // height is 522 / 4 * 3 = 390, with the integer division done first.
                _width = Convert.ToInt32((deviceScreenSize.Width * pixelDensity - 2 * NumColumns * padding) / NumColumns);
                _imageHeight = _width / 4 * 3;

                // The text area below the image is as tall as the image, so the example cell is
                // 780 px high.
                _height = _imageHeight * 2;

                var outerLayout = new RelativeLayout(Context) { ContentDescription = "TwoColumnListView" };
                _innerLayout = new RelativeLayout(Context);

                // Children added below use no alignment rules, so each sits at the top-left and
                // its Top and Left margins act as absolute offsets; children added later draw over
                // earlier ones.
                var innerLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
                {
                    TopMargin = padding,
                    BottomMargin = padding,
                    LeftMargin = padding,
                    RightMargin = padding
                };

                outerLayout.AddView(_innerLayout, innerLayoutParams);

                _featuredImage = new CachedImageView(Context)
                {
                    ContentDescription = "TwoColumnListViewImage"
                };

                _featuredImage.SetScaleType(ImageView.ScaleType.CenterCrop);

                _innerLayout.AddView(_featuredImage, _width, _imageHeight);

                // Gradient background
                var gradientFillHeight = Convert.ToInt32(_imageHeight * 0.35);

                _graduatedFillView = new RelativeLayout(Context);
                // The scrim covers the bottom 35% of the image. In the example, 390 * 0.35 =
                // 136.5, which Convert.ToInt32 rounds to the even 136, so the scrim starts at a
                // top of 254.
                var gradientFillLayoutParams = new RelativeLayout.LayoutParams(_width, gradientFillHeight)
                {
                    TopMargin = _imageHeight - gradientFillHeight
                };

                _innerLayout.AddView(_graduatedFillView, gradientFillLayoutParams);

                var gradientDrawable = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[] { (int)Styles.ScrimGradientLightColor.ToAndroid(), (int)Styles.ScrimGradientDarkColor.ToAndroid() });
                _graduatedFillView.Background = gradientDrawable;

                // Icon 

                var iconPadding = Convert.ToInt32(8 * pixelDensity);
                var imageSize = (int)(pixelDensity * Styles.LightListIconSize);
                _icon = new ImageView(Context) { ContentDescription = "TypeIcon" };

                // The type icon sits in the image's bottom-left corner, inset by iconPadding (24
                // px at density 3), and draws above the scrim because it is added later.
                var iconLayout = new RelativeLayout.LayoutParams(imageSize, imageSize)
                {
                    TopMargin = _imageHeight - iconPadding - imageSize,
                    LeftMargin = iconPadding
                };

                _innerLayout.AddView(_icon, iconLayout);

                _downloadIcon = new ImageView(Context);
                _downloadIcon.SetImageResource("download_icon.png");

                // The download badge is a third of the cell width and centred on the image: at
                // width 522 it is 174 px, with a top of 108 and a left of 174. It stays hidden
                // until binding shows it for downloadable files.
                var downloadIconSize = _width / 3;

                var downloadIconLayout = new RelativeLayout.LayoutParams(downloadIconSize, downloadIconSize)
                {
                    TopMargin = _imageHeight / 2 - downloadIconSize / 2,
                    LeftMargin = _width / 2 - downloadIconSize / 2
                };

                _innerLayout.AddView(_downloadIcon, downloadIconLayout);
                _downloadIcon.Visibility = ViewStates.Gone;

                // The date row takes 20% of the text area: (780 - 390) * 0.2 = 78 px.
                _clockHeight = Convert.ToInt32((_height - _imageHeight) * 0.2);
                _textViewMargin = Convert.ToInt32(8 * pixelDensity);

                // Title Label
                _titleLabel = new TextView(Context);
                _titleLabel.SetTextSize(Android.Util.ComplexUnitType.Sp, Styles.DarkListTitleLabelFontSize);
                _titleLabel.SetLineSpacing(0, (float)Styles.BodyLineHeight);
                _titleLabel.SetTypeface(_latoTypeface, TypefaceStyle.Normal);

                // The title starts out spanning the whole text area below the image; binding adds
                // the date row height to its bottom margin when a date is shown.
                _titleLabelFullHeight = _height - _imageHeight;

                var titleLayout = new RelativeLayout.LayoutParams(_width, _titleLabelFullHeight)
                {
                    TopMargin = _textViewMargin + _imageHeight,
                    LeftMargin = _textViewMargin,
                    RightMargin = _textViewMargin,
                    BottomMargin = _textViewMargin,
                };

                _innerLayout.AddView(_titleLabel, titleLayout);

                // Text background
                _whiteShadeHeight = Convert.ToInt32((_height - _imageHeight) * 0.35);

                _textGradientLayout = new RelativeLayout(Context);
                // The fade covers the bottom 35% of the text area (136 px in the example) and ends
                // flush with the bottom of the cell.
                var fadeLayout = new RelativeLayout.LayoutParams(_width, _whiteShadeHeight)
                {
                    TopMargin = _height - _whiteShadeHeight
                };

                _innerLayout.AddView(_textGradientLayout, fadeLayout);

                _clockLayout = new RelativeLayout(Context);

                // Clock Layout
                var clockLayout = new RelativeLayout.LayoutParams(_width, _clockHeight)
                {
                    LeftMargin = iconPadding,
                    TopMargin = _height - _clockHeight,
                    RightMargin = iconPadding,
                    BottomMargin = iconPadding,
                };

                // The date row is pinned to the bottom of the cell and draws over the fade.
                _innerLayout.AddView(_clockLayout, clockLayout);

                // Date label

                _clockLabel = new TextView(Context)
                {
                    ContentDescription = "DateLabel"
                };

                // The label width leaves space equal to one row height plus iconPadding on its
                // right (420 px in the example).
                var clockLabelLayout = new RelativeLayout.LayoutParams(_width - _clockHeight - iconPadding, _clockHeight);
                _clockLayout.AddView(_clockLabel, clockLabelLayout);

                _clockLabel.SetTextColor(Styles.PlaceholderColor.ToAndroid());
                _clockLabel.SetTextSize(Android.Util.ComplexUnitType.Sp, Styles.GeneralMetaFontSize);
                _clockLabel.SetTypeface(_latoTypeface, TypefaceStyle.Normal);

                SetNativeControl(outerLayout);
                // ViewGroups skip OnDraw by default; enabling drawing here lets the colour updates
                // in OnDraw run.
                SetWillNotDraw(false);
            }

            // Always invoke OnElementChanged
            base.OnElementChanged(e);
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Rebinding starts both when the renderer is set and when the binding context changes.
            // The task is not awaited, so the base handler runs straight away.
            if (e.PropertyName == "Renderer" || e.PropertyName == "BindingContext")
            {
                UpdateViewWithData().FireAndForgetSafeAsyncConfigureAwaitFalse();
            }

            base.OnElementPropertyChanged(sender, e);
        }

        private async System.Threading.Tasks.Task UpdateViewWithData()
        {
            // The previous image is cleared first, so a reused cell does not keep showing it while
            // new data loads. It also stays cleared when there is no view model.
            await _featuredImage.SetSource(() => null).ConfigureAwait(false);

            var viewModel = Element?.BindingContext as ListItemViewModel;

            if (viewModel == null)
            {
                return;
            }

            // The completion source lets this method wait for the main-thread view updates before
            // it starts the image load. This method resumes off the main thread after
            // ConfigureAwait(false), so it cannot make those updates itself.
            var updateCompleted = new System.Threading.Tasks.TaskCompletionSource<bool>();

            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                var iconName = _iconNameConverter.Convert(viewModel.ItemContentType, null, null, null) as string;

                if (viewModel.AcknowledgementsEnable)
                {
                    var ackIconName = _acknowledgementIconNameConverter.Convert(viewModel.AcknowledgementsType, null, null, null) as string;
                    // When acknowledgements are on, the acknowledgement icon replaces the
                    // content-type icon unless its converter returns null or empty.
                    iconName = string.IsNullOrEmpty(ackIconName) ? iconName : ackIconName;
                }

                _icon.SetImageResource(iconName);

                // Icon and scrim visibility are set from the view model flags on each bind, so a
                // reused cell does not keep the previous item's state.
                if (!viewModel.DisplayIcons && _icon.Visibility != ViewStates.Gone)
                {
                    _icon.Visibility = ViewStates.Gone;
                }
                else if (viewModel.DisplayIcons)
                {
                    _icon.Visibility = ViewStates.Visible;
                }

                if (!viewModel.DisplayGradients && _graduatedFillView.Visibility != ViewStates.Gone)
                {
                    _graduatedFillView.Visibility = ViewStates.Gone;
                }
                else if (viewModel.DisplayGradients)
                {
                    _graduatedFillView.Visibility = ViewStates.Visible;
                }

                // When a date is shown, the title's bottom margin grows by the date row height and
                // the fade moves up by the same amount, so both sit above the date row; the fade's
                // top goes from 780 - 136 = 644 to 566. Without a date, both go back to their
                // layout from when the cell was created.
                if (viewModel.ShouldDisplayDate)
                {
                    _clockLayout.Visibility = ViewStates.Visible;

                    var titleLayout = new RelativeLayout.LayoutParams(_width, _titleLabelFullHeight)
                    {
                        TopMargin = _textViewMargin + _imageHeight,
                        LeftMargin = _textViewMargin,
                        RightMargin = _textViewMargin,
                        BottomMargin = _textViewMargin + _clockHeight,
                    };

                    _titleLabel.LayoutParameters = titleLayout;

                    var fadeLayout = new RelativeLayout.LayoutParams(_width, _whiteShadeHeight)
                    {
                        TopMargin = _height - _whiteShadeHeight - _clockHeight
                    };

                    _textGradientLayout.LayoutParameters = fadeLayout;
                }
                else
                {
                    _clockLayout.Visibility = ViewStates.Gone;

                    _titleLabel.LayoutParameters = new RelativeLayout.LayoutParams(_width, _titleLabelFullHeight)
                    {
                        TopMargin = _textViewMargin + _imageHeight,
                        LeftMargin = _textViewMargin,
                        RightMargin = _textViewMargin,
                        BottomMargin = _textViewMargin,
                    };

                    _textGradientLayout.LayoutParameters = new RelativeLayout.LayoutParams(_width, _whiteShadeHeight)
                    {
                        TopMargin = _height - _whiteShadeHeight
                    };
                }

                // The download badge is set on every bind and is visible only for downloadable
                // files.
                _downloadIcon.Visibility = viewModel.ItemContentType == ContentType.DownloadableFile ? ViewStates.Visible : ViewStates.Gone;

                _titleLabel.Text = viewModel.Title;
                // A missing date leaves the label text null.
                _clockLabel.Text = viewModel.DateDisplayed?.ToFriendlyDate();

                updateCompleted.SetResult(true);
            });

            // Waits until the main-thread block has run before the image is loaded.
            await updateCompleted.Task.ConfigureAwait(false);

            // Without a URL, the image stays cleared from the start of this method.
            if (!string.IsNullOrEmpty(viewModel?.FeaturedImage?.Url))
            {
                // Load cached image from Android in memory cache
                await _featuredImage.SetSource(() => new ImageUrl(viewModel.FeaturedImage.Url).ToString()).ConfigureAwait(false);
            }
        }
    }
}
