/*
 * Draws a gallery list cell natively: a rounded, shadowed image with an overlay on top. The
 * overlay holds a lower gradient, a content-type icon at the bottom left and a date label at the
 * bottom right. The view tree is built once, when the first element is attached, and its parts are
 * kept in fields. When BindingContext or Renderer changes, an asynchronous update loads the
 * featured image and picks the icon, visibility flags and date from the view model. It then
 * applies them on the main thread.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content;
using Android.Glide;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Platform.Library.Droid.Extensions;
using ZendaLio.Droid.Renderers;
using ZendaLio.Forms;
using ZendaLio.Forms.Resources;
using ZendaLio.Forms.Resources.Fonts;
using ZendaLio.Forms.Views;
using ZendaLio.Forms.Views.ListItemViews.Gallery;
using ZendaLio.Portable;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;
using View = Xamarin.Forms.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.ListItemViews.Gallery.GalleryListItemView), typeof(ZendaLio.Droid.Renderers.GalleryListItemViewRenderer))]

namespace ZendaLio.Droid.Renderers
{
    public class GalleryListItemViewRenderer : Xamarin.Forms.Platform.Android.ViewRenderer<GalleryListItemView, global::Android.Views.View>
    {
        /// <summary>
        /// Shared by every cell of this renderer type, as are the two sizes below, which are
        /// computed once.
        /// </summary>
        private static readonly ImageViewHandler _imageViewHandler = new ImageViewHandler();
        /// <summary>
        /// Density is truncated before scaling, so a density of 2.625 gives 8 * 2 = 16 px.
        /// </summary>
        private static readonly int _iconInset = 8 * (int)Styles.ScreenDensity;
        private static readonly int _iconSize = (int)(Styles.ListIconSize * Styles.ScreenDensity);
        private Platform.Library.Droid.Views.RoundedImageView _image;
        private ImageView _contentTypeIcon;
        private RelativeLayout _graduatedFillView;
        private RelativeLayout _innerLayout;
        private TextView _clockLabel;
        private Typeface _latoTypeface;

        /// <summary>
        /// Null when there is no element or the binding context is not a ListItemViewModel; the
        /// data update then does nothing.
        /// </summary>
        private ListItemViewModel ViewModel => Element?.BindingContext as ListItemViewModel;

        public GalleryListItemViewRenderer(Context context) : base(context)
        {
            _latoTypeface = FontHelpers.Lato.FontNameToTypeface();
        }

        private Xamarin.Forms.Thickness Margin => Element?.ViewMargins ?? new Xamarin.Forms.Thickness();

        /// <summary>
        /// Converts the element's margins from Forms units to pixels. It uses them both as the
        /// image's margins and as the overlay's padding, so the overlay's children line up with the
        /// visible image. For example, a left margin of 12 at density 2 becomes 24 px on each. Both
        /// _image and _innerLayout must already exist.
        /// </summary>
        private RelativeLayout.LayoutParams SetMarginsFromFormsView()
        {
            var layoutParams = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            layoutParams.SetMargins(
                left: (int)(Margin.Left * Styles.ScreenDensity),
                top: (int)(Margin.Top * Styles.ScreenDensity),
                right: (int)(Margin.Right * Styles.ScreenDensity),
                bottom: (int)(Margin.Bottom * Styles.ScreenDensity)
            );

            var value = new RelativeLayout.LayoutParams(layoutParams);

            _image.LayoutParameters = value;
            _innerLayout.SetPadding(
                left: (int)(Margin.Left * Styles.ScreenDensity),
                top: (int)(Margin.Top * Styles.ScreenDensity),
                right: (int)(Margin.Right * Styles.ScreenDensity),
                bottom: (int)(Margin.Bottom * Styles.ScreenDensity)
            );

            return value;
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<GalleryListItemView> e)
        {
            // The native tree is built only on the first element change; later changes keep it and
            // rely on the data update.
            if (Control is null)
            {
                var view = e.NewElement;

                var rootLayout = new RelativeLayout(Context)
                {
                    ContentDescription = "GalleryCell"
                };
                var rootParams = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);

                _innerLayout = new RelativeLayout(Context);

                // The Forms radius converted to pixels; the image corners and the gradient share
                // it so both are rounded alike.
                var cornerRadius = view.Radius * Styles.ScreenDensity;

                _image = new Platform.Library.Droid.Views.RoundedImageView(Context)
                {
                    ContentDescription = "GalleryImage",
                    Radius = (int)cornerRadius,
                    HasBorder = false,
                    HasShadow = true
                };
                _image.SetScaleType(ImageView.ScaleType.CenterCrop);

                var imageLayoutParameters = SetMarginsFromFormsView();

                // Raised above the shadow elevation value so the overlay is drawn over the image.
                _innerLayout.SetElevation((float)Styles.ShadowElevation + 1);

                rootLayout.AddView(_image, imageLayoutParameters);
                rootLayout.AddView(_innerLayout, rootParams);

                var imageWidth = Element.ImageWidth * Styles.ScreenDensity;
                // The image is treated as square, so its height equals its width for the overlay
                // positions below.
                var imageHeight = imageWidth;

                var shadowDrawable = new GradientDrawable(GradientDrawable.Orientation.TopBottom,
                    new[]
                    {
                        Styles.ScrimGradientLightColor.ToAndroid().ToArgb(),
                        Styles.ScrimGradientDarkColor.ToAndroid().ToArgb()
                    });
                shadowDrawable.SetShape(ShapeType.Rectangle);
                shadowDrawable.SetCornerRadius(cornerRadius);
                _graduatedFillView = new RelativeLayout(Context)
                {
                    Visibility = ViewStates.Gone,
                    Background = shadowDrawable
                };
                // The gradient starts halfway down the image, so a 200 px image gives a top margin
                // of 100 and only the lower half is shaded.
                _innerLayout.AddView(_graduatedFillView, new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent)
                {
                    TopMargin = (int)Math.Ceiling(imageHeight / 2.0)
                });

                _contentTypeIcon = new ImageView(Context)
                {
                    ContentDescription = "TypeIcon"
                };
                // Places the icon one inset above the image's bottom edge and one inset from its
                // left. For example, a 200 px image, a 48 px icon and a 16 px inset give a top
                // margin of 136.
                _innerLayout.AddView(_contentTypeIcon, new RelativeLayout.LayoutParams(_iconSize, _iconSize)
                {
                    TopMargin = (int)Math.Ceiling(imageHeight - _iconSize - _iconInset),
                    LeftMargin = _iconInset
                });

                var labelHeight = (int)Math.Ceiling((Styles.GeneralMetaFontSize + 2) * Styles.ScreenDensity);

                _clockLabel = new TextView(Context)
                {
                    ContentDescription = "DateLabel"
                };
                _clockLabel.SetTextColor(Styles.LightListIconLabelColor.ToAndroid());
                _clockLabel.SetTextSize(global::Android.Util.ComplexUnitType.Sp, Styles.GeneralMetaFontSize);
                _clockLabel.SetTypeface(_latoTypeface, TypefaceStyle.Normal);
                _clockLabel.Gravity = GravityFlags.Right;

                // The label is as wide as the image and right-aligned, so its text ends one inset
                // in from the bottom-right corner.
                var labelLayoutParams = new RelativeLayout.LayoutParams((int)imageWidth, labelHeight)
                {
                    RightMargin = _iconInset,
                    BottomMargin = _iconInset
                };
                labelLayoutParams.AddRule(LayoutRules.AlignParentRight);
                labelLayoutParams.AddRule(LayoutRules.AlignParentBottom);


                _innerLayout.AddView(_clockLabel, labelLayoutParams);

                SetNativeControl(rootLayout);

                // View groups skip their own drawing by default; this turns drawing back on.
                SetWillNotDraw(false);
            }

            base.OnElementChanged(e);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Either change reloads the cell's data from the current view model. The update is
            // started without awaiting, so this handler returns immediately.
            if (e.PropertyName == "Renderer"
                || e.PropertyName == "BindingContext")
            {
                UpdateViewWithData().FireAndForgetSafeAsyncConfigureAwaitFalse(null);
            }

            base.OnElementPropertyChanged(sender, e);
        }

        /// <summary>
        /// View model values are read into locals before the views are touched. After the first
        /// await the method may run off the main thread, so every later view change is posted back
        /// to it.
        /// </summary>
        private async Task UpdateViewWithData()
        {
            if (ViewModel is null)
            {
                return;
            }

            SetMarginsFromFormsView();
            _image.BackgroundColor = Styles.SoftBackgroundColor.ToAndroid();

            var image = new ImageUrl(ViewModel?.FeaturedImage?.Url).ToString();

            // Because of ConfigureAwait(false), execution may continue on another thread after
            // this point.
            await _imageViewHandler.LoadImageAsync(image, _image).ConfigureAwait(false);

            var graduatedFillVisibility = ViewModel.DisplayGradients ? ViewStates.Visible : ViewStates.Gone;
            var contentTypeIconVisibility = ViewModel.DisplayIcons ? ViewStates.Visible : ViewStates.Gone;
            var dateVisible = ViewModel.ShouldDisplayDate ? ViewStates.Visible : ViewStates.Gone;
            var dateText = ViewModel.FriendlyDate;

            // When acknowledgements are enabled, the icon follows the acknowledgement type,
            // falling back to Unset. Otherwise it follows the item's content type, falling back to
            // the article type.
            string icon = ViewModel?.AcknowledgementsEnable == true ?
                ThriveIcon.IconFromType(ViewModel?.AcknowledgementsType ?? Portable.Models.Acknowledgements.AcknowledgementType.Unset) :
                ThriveIcon.IconFromType(ViewModel?.ItemContentType ?? Portable.Models.ContentType.ThriveArticle);
            var bitmap = await Element?.TypeIconSource(icon).GetBitmap(Context);

            // Completed from the main-thread callback, so the returned task finishes only after
            // the views show the new data.
            var iconsUpdated = new TaskCompletionSource<bool>();

            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                _graduatedFillView.Visibility = graduatedFillVisibility;
                _contentTypeIcon.SetImageBitmap(bitmap);
                _contentTypeIcon.Visibility = contentTypeIconVisibility;
                _clockLabel.Text = dateText;
                _clockLabel.Visibility = dateVisible;

                iconsUpdated.SetResult(true);
            });

            await iconsUpdated.Task.ConfigureAwait(false);
        }
    }
}
