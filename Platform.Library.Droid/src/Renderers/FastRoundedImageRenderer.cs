using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Glide;
using Platform.Library.Droid.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static ZendaLio.Portable.Extensions.TaskUtilities;
using ZendaLio.Portable.Extensions;
using ZendaLio.Forms.Views;
using ZendaLio.Forms.Views.Images;


[assembly: ExportRenderer(typeof(FastRoundedImageView), typeof(Platform.Library.Droid.Renderers.FastRoundedImageRenderer))]

namespace Platform.Library.Droid.Renderers
{
	/// <summary>
	/// Renderer that RoundedImage uses to draw itself on android.
	/// Note - this renderer utilizes Glide to ensure there is not
	/// unnecessary abstraction to the final image results.
	/// </summary>
	public class FastRoundedImageRenderer : ImageRenderer
	{
		/// <summary>
		/// Native rounded view that replaces the default ImageView control.
		/// </summary>
		private RoundedImageView _roundedImageView;

		public FastRoundedImageRenderer(Context context) : base(context)
		{
			
		}

		/// <summary>
		/// Enable all user gestures on the control portion of this rendered image. For example,
		/// to handle single clicks, this should return false so that the base class will still 
		/// get the event that this was pressed through OnTouchEvent.
		/// Take note that you want to return true or false depending on the image you are 
		/// displaying. In general, Images normally return FALSE, while ImageButtons would return TRUE.
		/// </summary>
		/// <returns><c>true</c>, to disable the gesture, <c>false</c> to utilize it.</returns>
		/// <param name="e">The Android Motion Event</param>
		public override bool OnTouchEvent(MotionEvent e)
		{
			// Returning false leaves the touch unconsumed, so Forms gesture recognisers on the
			// element still receive it.
			return false;
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
		{
			base.OnElementChanged(e);

			// The control is set up only on first attach; element swaps keep the original rounded
			// view.
			if (e.OldElement != null || e.NewElement == null || Control == null)
			{
				return;
			}

			// Assumes the element is a FastRoundedImageView; any other Image element would throw
			// on the property reads below.
			var roundedImageView = Element as FastRoundedImageView;

			_roundedImageView = new RoundedImageView(Context)
			{
				HasBorder = roundedImageView.HasBorder,
				BorderColor = roundedImageView.StrokeColor.ToAndroid(),
				BorderWidth = roundedImageView.StrokeWidth * Styles.ScreenDensity,
				HasShadow = roundedImageView.EnableDropShadow
			};

			if (roundedImageView.Radius.HasValue)
			{
                _roundedImageView.Radius = roundedImageView.Radius.GetValueOrDefault() * Styles.ScreenDensity;
			}

            // The load starts before SetNativeControl, which works because it targets
            // _roundedImageView directly rather than Control.
            LoadUriImage().FireAndForgetSafeAsyncConfigureAwaitFalse();
            SetNativeControl(_roundedImageView);
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			if (e.PropertyName == Image.SourceProperty.PropertyName)
			{
                LoadUriImage().FireAndForgetSafeAsyncConfigureAwaitFalse();
			}
			else if (e.PropertyName == FastRoundedImageView.StrokeColorProperty.PropertyName)
			{
				// Only source and stroke colour are tracked live; changes to radius, border or
				// shadow after creation are ignored.
				_roundedImageView.BorderColor = (Element as FastRoundedImageView).StrokeColor.ToAndroid();
				_roundedImageView.Invalidate();
			}
		}

        /// <summary>
        /// A single Glide handler instance is shared by all renderers.
        /// </summary>
        static readonly ImageViewHandler _imageViewHandler = new ImageViewHandler();

        public System.Threading.Tasks.Task LoadUriImage()
		{
            return _imageViewHandler.LoadImageAsync(((FastRoundedImageView)Element)?.Source, _roundedImageView);
		}
	}
}
