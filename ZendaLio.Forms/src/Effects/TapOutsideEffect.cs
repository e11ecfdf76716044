/*
 * Defines an attached Action property that turns an effect on and off: a non-null action adds a
 * TapOutsideRoutingEffect to the view, and null removes one.
 */
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ZendaLio.Forms.Effects
{
    public abstract partial class TapOutsideEffect
    {
        public static readonly BindableProperty TappedOutsideProperty = BindableProperty.CreateAttached(
            "TappedOutside", typeof(Action), typeof(TapOutsideEffect), null,
            propertyChanged: OnTappedOutsideChanged);

        public static Action GetTappedOutside(BindableObject view)
        {
            return (Action)view.GetValue(TappedOutsideProperty);
        }

        public static void SetTappedOutside(BindableObject view, Action value)
        {
            view.SetValue(TappedOutsideProperty, value);
        }

        private static void OnTappedOutsideChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Non-View bindables still store the value but get no effect.
            if (!(bindable is View view))
                return;

            if (newValue != null)
                view.Effects.Add(new TapOutsideRoutingEffect());
            else
            {
                // Only the first match is removed, so effects added by repeated non-null
                // assignments stay.
                var effect = view.Effects.FirstOrDefault(e => e is TapOutsideRoutingEffect);

                if (effect != null)
                    view.Effects.Remove(effect);
            }
        }
    }
}
