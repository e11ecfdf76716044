/*
 * Recolors an AppCompat switch using the checked and unchecked colors from the shared
 * SwitchColorEffect attached to the element. The thumb and track drawables get tint lists keyed on
 * state. The track's checked color is a lighter, less saturated form of the checked color. The
 * original thumb drawable is saved on attach and put back on detach, but the track is not
 * restored. Controls other than SwitchCompat are left alone.
 */
using System;
using System.Linq;
using Android.Graphics;
using Android.Widget;
using ZendaLio.Droid.Effects;
using ZendaLio.Forms.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using SwitchCompat = AndroidX.AppCompat.Widget.SwitchCompat;

[assembly: ExportEffect (typeof (ZendaLio.Droid.Effects.SwitchColorEffect), Constants.SwitchColorEffect)]

namespace ZendaLio.Droid.Effects
{
    public class SwitchColorEffect : PlatformEffect
    {
        Android.Graphics.Drawables.Drawable previousDrawable;
        protected override void OnAttached ()
        {
            if (Control is SwitchCompat switchControl) {
                previousDrawable = switchControl.ThumbDrawable;

                // A matching effect must be among the element's effects. With none, switchColorFx
                // is null and the next line throws.
                var switchColorFx = (ZendaLio.Forms.Effects.SwitchColorEffect)Element.Effects.FirstOrDefault (e => e is ZendaLio.Forms.Effects.SwitchColorEffect);
                var uncheckedDrawable = switchColorFx.UncheckedColor.ToAndroid ();
                var checkedDrawable = switchColorFx.CheckedColor.ToAndroid ();

                // ColorStateList uses the first state set that matches, in order. Checked gets the
                // checked color, an unchecked pressed thumb gets the unchecked color, and the
                // empty set at the end matches everything else and gives white.
                AndroidX.Core.Graphics.Drawable.DrawableCompat.SetTintList (switchControl.ThumbDrawable, new Android.Content.Res.ColorStateList (
                        new [] {
                            new [] { Android.Resource.Attribute.StateChecked },
                            new [] { Android.Resource.Attribute.StatePressed },
                            new int[0]
                        },
                        new []
                        {
                            (int)checkedDrawable,
                            (int)uncheckedDrawable,
                            (int)Xamarin.Forms.Color.White.ToAndroid ()
                        }
                ));

                // Saturation drops by 0.2, floored at 0, and luminosity rises by 0.2. For example,
                // saturation 0.9 and luminosity 0.4 give a track color of 0.7 and 0.6.
                var trackChecked = switchColorFx.CheckedColor
                    .WithSaturation (Math.Max (0, switchColorFx.CheckedColor.Saturation - 0.2))
                    .AddLuminosity (0.2)
                    .ToAndroid ();

                // The track has no pressed entry: the checked state uses the derived color and
                // every other state uses the unchecked color.
                AndroidX.Core.Graphics.Drawable.DrawableCompat.SetTintList (switchControl.TrackDrawable, new Android.Content.Res.ColorStateList (
                        new [] {
                            new [] { Android.Resource.Attribute.StateChecked },
                            new int[0]
                        },
                        new []
                        {
                            (int)trackChecked,
                            (int)uncheckedDrawable,
                        }
                ));
            }
        }

        protected override void OnDetached()
        {
            if (Control is SwitchCompat switchControl)
                switchControl.ThumbDrawable = previousDrawable;
        }
    }
}
