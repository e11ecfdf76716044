/*
 * Paints a GraduatedFillView as a linear GradientDrawable background. The gradient is built when
 * an element is attached. It is rebuilt whenever a colour, angle or graduation property changes,
 * and every other property change goes straight to the BoxRenderer base. Only two directions
 * exist: top-to-bottom, or right-to-left when the angle matches FromRight.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZendaLio.Forms.Views;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;
using ColorExtensions = Xamarin.Forms.Platform.Android.ColorExtensions;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.GraduatedFillView), typeof(ZendaLio.Droid.Renderers.GraduatedFillRenderer))]

namespace ZendaLio.Droid.Renderers
{
	public class GraduatedFillRenderer : BoxRenderer
	{
		public GraduatedFillRenderer(Android.Content.Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<BoxView> e)
		{
			base.OnElementChanged(e);

			if (e.NewElement != null)
			{
				SetBackground();
			}
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(GraduatedFillView.StartColor) ||
			    e.PropertyName == nameof(GraduatedFillView.EndColor) ||
			    e.PropertyName == nameof(GraduatedFillView.Angle) ||
			    e.PropertyName == nameof(GraduatedFillView.GraduationColors))
			{
				SetBackground();
			}

			base.OnElementPropertyChanged(sender, e);
		}

		private void SetBackground()
		{
			var view = (GraduatedFillView)Element;

			// In Android, the start color is at the bottom, but we need it at the top
			var orientation = GradientDrawable.Orientation.TopBottom;

			Color startColor = view.StartColor;
			Color endColor = view.EndColor;

			// Angle is a floating value, so anything within 1 of FromRight counts as
			// right-to-left, and every other angle keeps the vertical gradient.
			if (Math.Abs(view.Angle - GraduatedFillView.FromRight) < 1)
			{
				orientation = GradientDrawable.Orientation.RightLeft;
			}

			int[] graduation = view.GraduationColors?.Select(c => (int)c.ToAndroid()).ToArray();
			// GraduationColors is used only with two or more entries. A null list, an empty one or
			// a single colour falls back to StartColor then EndColor, so one graduation colour
			// still gives a two-stop start/end gradient.
			int[] colors = graduation != null && graduation.Length > 1
				? graduation
				: new[] { (int)startColor.ToAndroid(), (int)endColor.ToAndroid() };
			AndroidX.Core.View.ViewCompat.SetBackground(this,
				new GradientDrawable(orientation, colors));
		}
	}
}
