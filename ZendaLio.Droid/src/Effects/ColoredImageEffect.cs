/*
 * Tints the Android ImageView behind a Forms element with the color read from the shared
 * ColoredEffect attached property. The color is applied on attach and again whenever that property
 * changes. Any exception on either path is swallowed, so a non-image control or a failed lookup
 * leaves the view as it was.
 */
using System;
using System.ComponentModel;
using Android.Graphics;
using Android.Widget;
using ZendaLio.Droid.Effects;
using ZendaLio.Forms.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportEffect (typeof (ZendaLio.Droid.Effects.ColoredImageEffect), Constants.ColoredImageEffect)]

namespace ZendaLio.Droid.Effects
{
	public class ColoredImageEffect : PlatformEffect
	{
		protected override void OnAttached ()
		{
			try {
				UpdateColor ();
			} catch (Exception) {
			}
		}

        protected override void OnDetached()
		{
		}

		private void UpdateColor()
		{
			try {
				ImageView view = (Control as ImageView);
				if (view != null) {
					Xamarin.Forms.Color imageColor = ZendaLio.Forms.Effects.ColoredEffect.GetColor(this.Element);
					// SrcAtop paints the color only over the image's opaque pixels, so the image
					// keeps its shape and transparency.
					view.SetColorFilter (imageColor.ToAndroid(), PorterDuff.Mode.SrcAtop);
				}
			} catch {
			}
		}

		protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
			if (args.PropertyName == ZendaLio.Forms.Effects.ColoredEffect.ColorProperty.PropertyName)
                UpdateColor();
        }
	}
}
