/*
 * A TabImageView that adds a bindable TintColor, defaulting to transparent. The property has no
 * change callback, so setting it only stores the value for code that reads TintColor.
 */
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace ZendaLio.Forms.Views
{
    public class TintedTabImageView : TabImageView
    {
        public static readonly BindableProperty TintColorProperty = BindableProperty.Create(
          propertyName: "TintColor",
          returnType: typeof(Color),
          declaringType: typeof(TintedTabImageView),
          defaultValue: Color.Transparent,
          defaultBindingMode: BindingMode.OneWay,
          validateValue: null,
          propertyChanged: null
        );
        public Color TintColor
        {
            get => (Color)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }
    }
}
