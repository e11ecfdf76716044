/*
 * Draws a small calendar-page icon: a clipped, rounded square holding a centred label with the
 * month's short name above the day number, and a thin coloured strip along the bottom. The
 * constructor builds the view tree once and keeps references to the two text spans and the strip.
 * The three bindable properties then push each new value straight into those elements through
 * their change callbacks. Sizes and styles are static, so every instance shares the same square
 * size, fonts and strip height.
 */
using System;
using ZendaLio.Forms.Views;
using ZendaLio.Forms.Views.Planner;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Controls
{
    public sealed class CalendarDateIcon : ContentView
    {
        public static readonly BindableProperty MonthShortNameProperty = BindableProperty.Create(nameof(MonthShortName), typeof(string), typeof(CalendarDateIcon), default(string), defaultBindingMode: BindingMode.OneWay, propertyChanged: OnMonthShortNamePropertyChanged);
        public static readonly BindableProperty MonthDayProperty = BindableProperty.Create(nameof(MonthDay), typeof(string), typeof(CalendarDateIcon), default(string), defaultBindingMode: BindingMode.OneWay, propertyChanged: OnMonthDayPropertyChanged);
        /// <summary>
        /// The colour arrives as a hex string, not a Color; its default is transparent's hex, which
        /// matches the fallback used when null is set.
        /// </summary>
        public static readonly BindableProperty CalendarColorProperty = BindableProperty.Create(nameof(CalendarColor), typeof(string), typeof(CalendarDateIcon), Color.Transparent.ToHex(), defaultBindingMode: BindingMode.OneWay, propertyChanged: OnCalendarColorPropertyChanged);

        static private int _smallCardCornerRadius = 3;

        static private double _bigMonthDayFontSize = Styles.JumboFontSize;
        static private double _bigMonthDayLineHeight = FluentLayoutHelpers.OnPlatform(1.6, 0.9);
        static private double _smallCalendarUnderlineHeight = 3;

        /// <summary>
        /// Side of the square is the header card height minus three general paddings; for example,
        /// a card of 80 with padding 10 gives 80 - 20 - 10 = 50.
        /// </summary>
        static private double _innerSquareSize = (PlannerStyles.HeaderViewCardHeight - (Styles.GeneralPadding * 2)) - Styles.GeneralPadding;

        /// <summary>
        /// This style only fixes the strip's height; its colour is set per instance from
        /// CalendarColor.
        /// </summary>
        static private Style _smallCalendarUnderlineStyle = new Style<BoxView>
            (
                (BoxView.HeightRequestProperty, _smallCalendarUnderlineHeight)
            );

        static private Style _bigMonthDayStyle = new Style<Span>
            (
                (Span.FontSizeProperty, _bigMonthDayFontSize),
                (Span.LineHeightProperty, _bigMonthDayLineHeight),
                (Span.FontFamilyProperty, Styles.LatoBold)
            );

        private enum Row : int
        {
            One = 0,
            Two = 1
        }

        /// <summary>
        /// Assign sets these during Build, and the static change callbacks write to them later;
        /// Build runs in the constructor, so they exist before any bound value arrives.
        /// </summary>
        private Span _monthShortNameSpan;
        private Span _monthDaySpan;
        private BoxView _calendarColorLine;

        public string MonthShortName
        {
            get => (string)GetValue(MonthShortNameProperty);
            set => SetValue(MonthShortNameProperty, value);
        }

        public string MonthDay
        {
            get => (string)GetValue(MonthDayProperty);
            set => SetValue(MonthDayProperty, value);
        }

        public string CalendarColor
        {
            get => (string)GetValue(CalendarColorProperty);
            set => SetValue(CalendarColorProperty, value);
        }

        public CalendarDateIcon()
        {
            Build();
        }

        private void Build()
        {
            //Border/CornerRadius
            var borderContainerFrame = new Frame()
            {
                Margin = 0,
                IsClippedToBounds = true,
                Padding = 0,
                HasShadow = false,
                HeightRequest = _innerSquareSize,
                WidthRequest = _innerSquareSize,
                CornerRadius = _smallCardCornerRadius
            }
            .DynamicResource(Frame.BackgroundColorProperty, "TextBackgroundColor")
            .DynamicResource(Frame.BorderColorProperty, "SoftGrey");

            var innerContainer = new StackLayout() { Spacing = 0 };

            // One label with three spans keeps the name and the day in a single centred text
            // block; the middle span is a line break, so the day sits under the month name.
            innerContainer.Children.Add(new Label()
            {
                FormattedText = new FormattedString()
                {
                    Spans =
                    {
                        new Span() { FontSize = Styles.SmallFontSize }.Assign(out _monthShortNameSpan),
                        new Span(){ Text = Environment.NewLine },
                        new Span() { Style = _bigMonthDayStyle }.Assign(out _monthDaySpan),
                    }
                },
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            });
            
            // VerticalOptions End keeps the strip at the bottom while the label above expands to
            // fill the rest.
            innerContainer.Children.Add(new BoxView()
            {
                Style = _smallCalendarUnderlineStyle,
                VerticalOptions = LayoutOptions.End,
            }.Assign(out _calendarColorLine));

            //put all together
            borderContainerFrame.Content = innerContainer;
            Content = borderContainerFrame;
        }

        /// <summary>
        /// Each callback casts bindable to CalendarDateIcon and writes into the stored span or
        /// strip; a non-string value becomes null text.
        /// </summary>
        private static void OnMonthShortNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as CalendarDateIcon)._monthShortNameSpan.Text = newValue as string;
        }

        private static void OnMonthDayPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as CalendarDateIcon)._monthDaySpan.Text =  newValue as string;
        }

        /// <summary>
        /// A null colour string falls back to transparent, so clearing the value hides the strip
        /// instead of passing null to Color.FromHex.
        /// </summary>
        private static void OnCalendarColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as CalendarDateIcon)._calendarColorLine.BackgroundColor = Color.FromHex(newValue as string ?? Color.Transparent.ToHex());
        }
    }
}
