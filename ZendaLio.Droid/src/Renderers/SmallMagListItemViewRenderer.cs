/*
 * Builds the Android view for a tile in a two-column list. The tile holds a cropped featured
 * image, two scrim gradients, a type icon, a centred download icon, a two-line title and a date
 * label. OnElementChanged creates the whole view tree once, sized from the screen width and pixel
 * density, and keeps the child views in fields. When the element's Renderer or BindingContext
 * changes, UpdateViewWithData clears the image, applies the ListItemViewModel's values on the main
 * thread, waits for that to finish, and then loads the featured image by URL.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Platform.Library.Droid.Extensions;
using Plugin.CurrentActivity;
using ZendaLio.Droid.Views;
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Forms.Views;
using ZendaLio.Portable;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;
using RelativeLayout = Android.Widget.RelativeLayout;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(SmallMagListItemView), typeof(ZendaLio.Droid.Renderers.SmallMagListItemViewRenderer))]
namespace ZendaLio.Droid.Renderers
{
	public class SmallMagListItemViewRenderer : ViewRenderer<SmallMagListItemView, View>
	{
		/// <summary>
		/// The tile width is the screen's pixel width divided across this many columns, less the
		/// side margins.
		/// </summary>
		const int NumColumns = 2;

		CachedImageView _featuredImage;
		ImageView _icon;
		ImageView _downloadIcon;
        LayoutIconNameConverter _iconNameConverter;
		LayoutAcknowledgementIconNameConverter _acknowledgementIconNameConverter;
		TextView _titleLabel;
		TextView _clockLabel;
		RelativeLayout _graduatedFillView;
		RelativeLayout _bottomFillView;
		RelativeLayout _clockLayout;
		/// <summary>
		/// Loaded once in the constructor and shared by the title and date labels.
		/// </summary>
		Typeface _latoTypeface;

		public SmallMagListItemViewRenderer(Context context) : base(context)
		{			
			_latoTypeface = Typeface.CreateFromAsset(context.Assets, Styles.Lato.FontStringToFilePath());
		}

	    /// <summary>
	    /// Runs only because SetWillNotDraw(false) is called after the view tree is built, and it
	    /// relies on _featuredImage already existing at that point.
	    /// </summary>
	    protected override void OnDraw(Canvas canvas)
	    {
			_featuredImage.SetBackgroundColor(Styles.SoftBackgroundColor.ToAndroid());
			base.OnDraw(canvas);
	    }

	    protected override void OnElementChanged(ElementChangedEventArgs<SmallMagListItemView> e)
		{
			// Builds the native views only on the first call; later element changes reuse them and
			// run only the base handling.
			if (Control == null) {
				_iconNameConverter = new LayoutIconNameConverter();
				_acknowledgementIconNameConverter = new LayoutAcknowledgementIconNameConverter();

				var deviceInfoService = DependencyService.Get<IDeviceInfoService>();
				var pixelDensity = deviceInfoService.PixelDensity();
				var screenSize = deviceInfoService.DeviceScreenSize();
				int padding = 1;
				// Example: a 360-unit-wide screen at density 3 is 1080 pixels, minus 2*2*1 = 4 for
				// margins, is 1076, and split over 2 columns gives 538.
				int width = Convert.ToInt32(((screenSize.Width * pixelDensity) - (2 * NumColumns * padding)) / NumColumns);
				// Integer division happens before the multiply, so 538 gives 134*3 = 402 rather
				// than 403.
				int height = width / 4 * 3;
				int imageHeight = height;

				var rootLayout = new RelativeLayout (Context){ ContentDescription = "SmallMagListView"};
				var imageHolder = new RelativeLayout (Context);
				var layoutParams = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent) { TopMargin = padding, LeftMargin = padding, RightMargin = padding };
				rootLayout.AddView (imageHolder, layoutParams);

				_featuredImage = new CachedImageView (Context) { ContentDescription = "SmallMagListViewImage" };
				_featuredImage.SetScaleType(ImageView.ScaleType.CenterCrop);
				imageHolder.AddView(_featuredImage, width, height);

				// Convert.ToInt32 rounds to the nearest integer, so a height of 402 gives 96.48,
				// which becomes 96.
				var gradientHeight = Convert.ToInt32 (height * 0.24);
				_graduatedFillView = new RelativeLayout (Context);
				imageHolder.AddView (_graduatedFillView, new RelativeLayout.LayoutParams (width, gradientHeight));

				var gd = new GradientDrawable (GradientDrawable.Orientation.TopBottom, new int[] { (int)Styles.ScrimGradientLightColor.ToAndroid(), (int)Styles.ScrimGradientDarkColor.ToAndroid() });
				_graduatedFillView.Background = gd;
				// Flipping about the X axis reverses the top-to-bottom gradient, putting its dark
				// end along the top edge, where the icon and date are placed.
				_graduatedFillView.RotationX = 180f;

				int iconPadding = Convert.ToInt32 (8f * pixelDensity);
				int iconSize = (int)(pixelDensity * Styles.LightListIconSize);
				_icon = new CachedImageView (Context) { ContentDescription = "TypeIcon" };
				// The margins are measured from the holder's top-left, so the icon sits
				// iconPadding inside the tile's top-right corner.
				imageHolder.AddView (_icon, new RelativeLayout.LayoutParams (iconSize, iconSize) { TopMargin = iconPadding, LeftMargin = width - iconPadding - iconSize });

				_downloadIcon = new ImageView (Context);
				_downloadIcon.SetImageResource ("download_icon.png");
				var downloadIconSize = width / 3;
				// The margins centre the square icon, a third of the tile's width, on the tile;
				// for 538 by 402 that is 178 pixels at 112 down and 180 across.
				imageHolder.AddView (_downloadIcon, new RelativeLayout.LayoutParams (downloadIconSize, downloadIconSize)
				{
					TopMargin = (height / 2) - (downloadIconSize / 2),
					LeftMargin = (width / 2) - (downloadIconSize / 2)
				});
				// Stays hidden until UpdateViewWithData finds a file item.
				_downloadIcon.Visibility = ViewStates.Gone;

				var bottomFillViewHeight = Convert.ToInt32 (imageHeight * 0.45);
				_bottomFillView = new RelativeLayout (Context);
				// The TopMargin anchors this 45% scrim to the bottom of the image.
				imageHolder.AddView (_bottomFillView, new RelativeLayout.LayoutParams (width, bottomFillViewHeight) { TopMargin = imageHeight - bottomFillViewHeight });
				var bottomGd = new GradientDrawable (GradientDrawable.Orientation.TopBottom, new int[] { (int)Styles.ScrimGradientLightColor.ToAndroid(), (int)Styles.ScrimGradientDarkColor.ToAndroid() });
				_bottomFillView.Background = bottomGd;


				var clockHeight = Convert.ToInt32(imageHeight * 0.1);

				_titleLabel = new TextView(Context);
				_titleLabel.SetTextColor(Color.White.ToAndroid());
				_titleLabel.SetTextSize(ComplexUnitType.Sp, Styles.DarkListTitleLabelFontSize);
				_titleLabel.SetTypeface(_latoTypeface, TypefaceStyle.Normal);
				_titleLabel.SetLineSpacing(0, (float) Styles.BodyLineHeight);
				_titleLabel.SetSingleLine(false);
				_titleLabel.SetMaxLines(2);
				_titleLabel.Gravity = GravityFlags.Bottom;
				_titleLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;

				var titlePadding = Convert.ToInt32(8f * pixelDensity);

				var titleHeight = Convert.ToInt32(imageHeight * 0.4);
				// The title fills the bottom 40% of the tile, and bottom gravity keeps one or two
				// lines pressed against the image's lower edge.
				imageHolder.AddView(_titleLabel, new RelativeLayout.LayoutParams(width, titleHeight){ TopMargin = imageHeight - titleHeight, LeftMargin = titlePadding, RightMargin = titlePadding, BottomMargin = titlePadding });							
				
				_clockLayout = new RelativeLayout(Context);
				imageHolder.AddView(_clockLayout, new RelativeLayout.LayoutParams (width, clockHeight) { LeftMargin = iconPadding, TopMargin = iconPadding, RightMargin = iconPadding, BottomMargin = iconPadding});

				_clockLabel = new TextView(Context) { ContentDescription = "DateLabel" };
				_clockLayout.AddView(_clockLabel, new RelativeLayout.LayoutParams(width - clockHeight - iconPadding, clockHeight));
				_clockLabel.SetTextColor(Styles.LightListIconLabelColor.ToAndroid());
				_clockLabel.SetTextSize(ComplexUnitType.Sp, Styles.GeneralMetaFontSize);
				_clockLabel.SetTypeface(_latoTypeface, TypefaceStyle.Normal);

				SetNativeControl(rootLayout);
				// Without this, the view group skips its own drawing and OnDraw is never called.
				SetWillNotDraw (false);
			}
			base.OnElementChanged(e);
		}

	    protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs  e)
	    {
		    // Either change can mean a new item, so the tile is refreshed in the background
		    // without awaiting it.
		    if (e.PropertyName == "Renderer" || e.PropertyName == "BindingContext")
			    UpdateViewWithData().FireAndForgetSafeAsyncConfigureAwaitFalse();
			base.OnElementPropertyChanged(sender, e);
	    }

	    async Task UpdateViewWithData()
	    {
		    // Clearing first keeps the previous item's image from showing while the new data is
		    // applied; it runs even when there is no view model.
		    await _featuredImage.SetSource(() => null).ConfigureAwait(false);

			var viewModel = Element?.BindingContext as ListItemViewModel;
		    if (viewModel == null)
			    return;

		    // Lets this method, running off the UI thread after ConfigureAwait(false), wait until
		    // the main-thread updates finish before starting the image load.
		    var updateCompleted = new TaskCompletionSource<bool>();
		    Device.BeginInvokeOnMainThread(() =>
			{			    
			    var name = _iconNameConverter.Convert(viewModel.ItemContentType, null, null, null);
			    if (viewModel.AcknowledgementsEnable)
			    {
				    var acknowledgementIcon = _acknowledgementIconNameConverter.Convert(viewModel.AcknowledgementsType, null, null, null);
				    // The acknowledgement icon replaces the type icon only when its converter
				    // returns a non-empty name.
				    name = string.IsNullOrEmpty((string) acknowledgementIcon) ? name : acknowledgementIcon;
			    }
			    _icon.SetImageResource((string)name);
				_icon.Visibility =  viewModel.DisplayIcons ? ViewStates.Visible : ViewStates.Gone ;
			    _clockLayout.Visibility = viewModel.ShouldDisplayDate ? ViewStates.Visible : ViewStates.Gone;
			    // The top scrim needs gradients enabled and either the date or the icons to be
			    // shown; the bottom scrim needs only gradients.
			    _graduatedFillView.Visibility = (viewModel.DisplayGradients && viewModel.ShouldDisplayDateOrIcons) ? ViewStates.Visible : ViewStates.Gone;
				_bottomFillView.Visibility = viewModel.DisplayGradients ? ViewStates.Visible : ViewStates.Gone;
				_downloadIcon.Visibility = viewModel.ItemContentType == ContentType.File ? ViewStates.Visible : ViewStates.Gone;
			    _titleLabel.Text = viewModel.Title;
			    _clockLabel.Text = viewModel.DateDisplayed?.ToFriendlyDate();
			    updateCompleted.SetResult(true);
			});
		    await updateCompleted.Task.ConfigureAwait(false);

		    // Without a URL the image stays cleared from the first step.
		    if (!string.IsNullOrEmpty(viewModel?.FeaturedImage?.Url))
		    {
			    await _featuredImage.SetSource(() =>
				    new ImageUrl(viewModel.FeaturedImage.Url).ToString()).ConfigureAwait(false);
		    }	        
	    }
    }
}
