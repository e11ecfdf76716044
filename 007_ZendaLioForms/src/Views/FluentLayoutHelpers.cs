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

		public static T AbsoluteFlags<T>(this T view, AbsoluteLayoutFlags flags) where T : BindableObject
		{
			AbsoluteLayout.SetLayoutFlags(view, flags);
			return view;
		}
    }
}
