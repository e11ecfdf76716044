using Xamarin.Forms;

namespace ZendaLio.Forms.Effects
{
    /// <summary>
    /// The accessors of the attached properties, which XAML and the platform effect read.
    /// </summary>
    public static partial class ColoredEffect
    {
        public static bool GetHasColor(BindableObject view) => (bool)view.GetValue(HasColorProperty);

        public static void SetHasColor(BindableObject view, bool value) => view.SetValue(HasColorProperty, value);

        public static Color GetColor(BindableObject view) => (Color)view.GetValue(ColorProperty);

        public static void SetColor(BindableObject view, Color value) => view.SetValue(ColorProperty, value);
    }
}
