/*
 * Renders a TintedTabImageView that lets touches pass through and recolours its image with
 * TintColor. The tint is applied on attach and reapplied whenever TintColor or Source changes.
 */
using System.ComponentModel;
using Android.Content;
using Android.Views;
using ZendaLio.Forms.Views;
using Xamarin.Forms.Platform.Android;
using Android.Graphics;
using ColorExtensions = Xamarin.Forms.Platform.Android.ColorExtensions;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.TintedTabImageView), typeof(ZendaLio.Droid.Renderers.TintedTabImageViewRenderer))]

namespace ZendaLio.Droid.Renderers
{
	public class TintedTabImageViewRenderer : TabImageViewRenderer
	{
		public TintedTabImageViewRenderer(Context context) : base(context)
		{
		}

		// Taps shouldn't be captured
		public override bool OnTouchEvent(MotionEvent e)
		{
			return false;
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Image> e)
		{
			base.OnElementChanged(e);
			SetTint();
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName == TintedTabImageView.TintColorProperty.PropertyName ||
			    e.PropertyName == Xamarin.Forms.Image.SourceProperty.PropertyName)
			{
				SetTint();
			}
		}

		void SetTint()
		{
			// Returns early if either the control or the element is missing, so calls made before
			// the control exists do nothing.
			if (Control == null || Element == null)
			{
				return;
			}

			var tintedTabImageView = (TintedTabImageView) Element;

			// Transparent means no tint: any existing filter is removed and no new one is set.
			if (tintedTabImageView.TintColor.Equals(Xamarin.Forms.Color.Transparent))
			{
				if (Control.ColorFilter != null)
				{
					Control.ClearColorFilter();
				}

				return;
			}

			// SrcIn keeps the image's alpha but replaces its colours with the tint, so every
			// opaque pixel becomes solid TintColor.
			var filter = new PorterDuffColorFilter(tintedTabImageView.TintColor.ToAndroid(), PorterDuff.Mode.SrcIn);
			Control.SetColorFilter(filter);
		}
	}
}
