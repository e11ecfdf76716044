/*
 * Attaches a bool flag to a view that adds a ColoredImageEffect to the view's Effects when set to
 * true and removes one when set to false. A separate Color attached property is stored per
 * bindable object and holds Color.Default until set. Both fluent setters return the same object
 * they were given, so calls can be chained in code-built layouts.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace ZendaLio.Forms.Effects
{
    public static partial class ColoredEffect
    {
        public static readonly BindableProperty HasColorProperty =
            BindableProperty.CreateAttached("HasColor",
                typeof(bool),
                typeof(ColoredEffect),
                false,
                propertyChanged: OnHasColorChanged);

        public static T SetHasColorFluent<T>(this T view, bool value) where T : BindableObject
        {
            view.SetValue(HasColorProperty, value);

            return view;
        }

        static void OnHasColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The cast throws if the property is attached to a bindable object that is not a View.
            var view = (View) bindable;

            if ((bool) newValue)
            {
                // Each switch to true adds a fresh effect instance, and the callback fires only
                // when the value actually changes.
                view.Effects.Add(new ColoredImageEffect());
            }
            else
            {
                // Only the first matching effect is removed, so any extra instances would stay
                // attached.
                var toRemove = view.Effects.FirstOrDefault(e => e is ColoredImageEffect);

                if (toRemove != null)
                {
                    view.Effects.Remove(toRemove);
                }
            }
        }

        public static readonly BindableProperty ColorProperty =
            BindableProperty.CreateAttached("Color",
                typeof(Color),
                typeof(ColoredEffect),
                Color.Default);

        public static T SetColorFluent<T>(this T view, Color value) where T : BindableObject
        {
            view.SetValue(ColorProperty, value);

            return view;
        }
    }
}
