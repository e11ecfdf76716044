/*
 * Replaces the default Forms TimePicker renderer on Android with one backed by a PickerEditText.
 * It shows the time in 24-hour or 12-hour form according to the device setting. The text is
 * refreshed when the element is created and whenever its Time property changes. Text color goes
 * through a small switcher that remembers the control's original colors, so setting the element
 * back to the default color restores them.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Content.Res;
using Android.Text.Format;
using Android.Widget;
using ZendaLio.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer (typeof (Xamarin.Forms.TimePicker), typeof (TimePickerRenderer))]

namespace ZendaLio.Droid.Renderers
{
    public sealed class TimePickerRenderer : TimePickerRendererBase<EditText>
    {
        public TimePickerRenderer (Context context) : base (context)
        {
        }

        protected override EditText CreateNativeControl ()
        {
            return new PickerEditText (Context);
        }

        protected override EditText EditText {
            get { return Control; }
        }

        TextColorSwitcher _textColorSwitcher;
        protected override void UpdateTextColor()
        {
            // Created lazily on the first call, so it captures the colors the control had before
            // any custom color was applied.
            _textColorSwitcher = _textColorSwitcher ??
                                 new TextColorSwitcher(EditText.TextColors);

            _textColorSwitcher.UpdateTextColor(EditText, Element.TextColor, EditText.SetTextColor);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.TimePicker> e)
        {
            base.OnElementChanged (e);

            if (Control != null) {
                UpdateTimeText();
            }
        }

        protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged (sender, e);

            if (e.PropertyName == Xamarin.Forms.TimePicker.TimeProperty.PropertyName) {
                UpdateTimeText();
            }
        }

        void UpdateTimeText ()
        {
            // Element.Time is a TimeSpan added to today's midnight so it can be formatted. 14:05
            // shows as "14:05" in 24-hour mode and "2:05PM" otherwise, upper-cased so the AM/PM
            // marker is always capitals.
            EditText.Text = Is24HourTimeFormat () ?
                             DateTime.Today.Add(Element.Time).ToString("HH:mm") :
                             DateTime.Today.Add(Element.Time).ToString("h:mmtt").ToUpper();
        }

        bool Is24HourTimeFormat ()
        {
            // Reads the device's 24-hour preference on every update, so a change to that setting
            // shows on the next refresh.
            return DateFormat.Is24HourFormat (Android.App.Application.Context);
        }

        private class TextColorSwitcher
        {
            private readonly ColorStateList _defaultTextColors;

            /// <summary>
            /// The enabled and disabled states are paired with the same color below, so a custom
            /// color stays the same when the picker is disabled.
            /// </summary>
            private static readonly int[][] s_colorStates = new int[][]
            {
                new[] { Android.Resource.Attribute.StateEnabled },
                new[] { -Android.Resource.Attribute.StateEnabled }
            };
            
            public TextColorSwitcher(ColorStateList textColors)
            {
                _defaultTextColors = textColors;
            }

            Xamarin.Forms.Color _currentTextColor;

            public void UpdateTextColor(TextView control, Xamarin.Forms.Color color, Action<ColorStateList> setColor = null)
            {
                // An unchanged color returns early, so no new ColorStateList is built.
                if (color == _currentTextColor)
                    return;

                if (setColor == null)
                    setColor = control.SetTextColor;

                _currentTextColor = color;

                if (_currentTextColor.IsDefault)
                {
                    // A default color puts back the list captured when the switcher was created.
                    setColor(_defaultTextColors);
                }
                else
                {
                    var viewColor = color.ToAndroid().ToArgb();
                    setColor(new ColorStateList(s_colorStates, new[] { viewColor, viewColor }));
                }
            }
        }
    }
}
