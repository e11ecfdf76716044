using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Each helper returns the same view, so calls chain while building a layout in code.
    /// </summary>
    public static class FluentLayoutHelpers
    {
        /// <summary>
        /// A dynamic resource keeps tracking the key, so later theme changes restyle the view.
        /// </summary>
        public static T SetDynamicResourceFluent<T>(this T view, BindableProperty property, string key) where T : Element
        {
            view.SetDynamicResource(property, key);

            return view;
        }
		
		public static T AbsoluteBounds<T>(this T view,
			double x,
			double y,
			double width,
			double height
		) where T : BindableObject
		{
			return AbsoluteBounds(view, new Rectangle(x, y, width, height));
		}

		public static T AbsoluteBounds<T>(this T view, Rectangle bounds) where T : BindableObject
		{
			// Bounds only take effect when the view sits in an AbsoluteLayout; the flags decide
			// whether values are proportional.
			AbsoluteLayout.SetLayoutBounds(view, bounds);
			return view;
		}

		/// <summary>
		/// Places the view at (x, y) at its own size; without arguments, at the top left.
		/// </summary>
		public static T AbsoluteBounds<T>(this T view, double x = 0, double y = 0) where T : BindableObject
		{
			return AbsoluteBounds(view, new Rectangle(x, y, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
		}

		/// <summary>
		/// Without flags every bound value is proportional.
		/// </summary>
		public static T AbsoluteFlags<T>(this T view) where T : BindableObject
		{
			return AbsoluteFlags(view, AbsoluteLayoutFlags.All);
		}

		public static T AbsoluteFlags<T>(this T view, AbsoluteLayoutFlags flags) where T : BindableObject
		{
			AbsoluteLayout.SetLayoutFlags(view, flags);
			return view;
		}

		/// <summary>
		/// The Android value on Android and every other platform but iOS, which gets its own.
		/// </summary>
		public static T OnPlatform<T>(T android, T ios)
		{
			return Device.RuntimePlatform == Device.iOS ? ios : android;
		}

		/// <summary>
		/// Gives a card frame its drop shadow.
		/// </summary>
		public static T FrameShadows<T>(this T frame) where T : Frame
		{
			frame.HasShadow = true;
			return frame;
		}
    }
}
