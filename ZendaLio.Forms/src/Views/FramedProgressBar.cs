/*
 * Shows a progress bar nested inside two frames, with the outer frame's border colour taken from
 * the "PlaceholderColor" dynamic resource. The constructor calls Build, which reads
 * ProgressBarFrame; that read also reads FileProgressBar, which stores the new bar in _progressBar
 * through Assign. Progress is clamped into the range 0 to 1 and copied onto that stored bar.
 * OverrideWidth resizes both frames and the bar, keeping the bar 2 wider than the frames, as the
 * default sizes of 148 and 150 also do.
 */
using System;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The progress view.
    /// </summary>
    public class FramedProgressBar : ContentView
    {
        /// <summary>
        /// Set only as a side effect of reading FileProgressBar, so it must point at the bar that
        /// is currently inside Content. It stays null until Build runs.
        /// </summary>
        private ProgressBar _progressBar;
        /// <summary>
        /// The overrode width property.
        /// </summary>
        public static readonly BindableProperty OverrideWidthProperty =
                                                                BindableProperty.Create(nameof(OverrideWidth),
                                                                typeof(double),
                                                                typeof(FramedProgressBar),
                                                                -1d,
                                                                BindingMode.TwoWay,
                                                                propertyChanged: OnOverrideWidthPropertyChanged);
        /// <summary>
        /// The progress property.
        /// </summary>
        public static readonly BindableProperty ProgressProperty =
                                                                BindableProperty.Create(nameof(Progress),
                                                                typeof(double),
                                                                typeof(FramedProgressBar),
                                                                0.0,
                                                                BindingMode.TwoWay,
                                                                propertyChanged: OnProgressPropertyChanged,
                                                                coerceValue: (bo, v) => ((double)v).Clamp(0, 1));

        /// <summary>
        /// Called when the progress property changes.
        /// </summary>
        /// <param name="bindable">The bindable.</param>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The newvalue.</param>
        static void OnProgressPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            (bindable as FramedProgressBar)._progressBar.Progress = (double)newvalue;
        }

        /// <summary>
        /// Applies the new width to the outer frame (Content), the inner frame and the bar, and
        /// makes the bar 2 wider than the frames. For example, 200 gives both frames 200 and the
        /// bar 202. The inner frame clips to its bounds, so the extra bar width is cut off.
        /// </summary>
        static void OnOverrideWidthPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Any value within 0.1 of the default -1, such as -1.05, counts as "no override".
            if (Math.Abs(((double)newvalue - -1)) < 0.1)
            {
                // Returning here leaves the current sizes in place, so setting the width back to
                // -1 does not restore 148 and 150.
                return;
            }

            (bindable as FramedProgressBar).Content.WidthRequest = (double)newvalue;
            ((bindable as FramedProgressBar).Content as Xamarin.Forms.Frame).Content.WidthRequest = (double)newvalue;
            (bindable as FramedProgressBar)._progressBar.WidthRequest = (double)newvalue + 2;
        }

        /// <summary>
        /// Gets the progress.
        /// </summary>
        /// <value>The progress.</value>
        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }
        /// <summary>
        /// Gets the overridewidth.
        /// </summary>
        /// <value>The overridewidth.</value>
        public double OverrideWidth { get => (double)GetValue(OverrideWidthProperty); set => SetValue(OverrideWidthProperty, value); }

        /// <summary>
        /// This is an expression-bodied property, so each read builds new frames and a new bar and
        /// reassigns _progressBar. Reading it anywhere but Build would leave the handlers updating
        /// a bar that is not shown. Heights and corner radii are platform-dependent, and the inner
        /// frame clips the 6-high bar to its own height of 4.
        /// </summary>
        Layout ProgressBarFrame =>	new Frame
        {
            WidthRequest = 148,
            HeightRequest = FluentLayoutHelpers.OnPlatform(4f, 6f),
            HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
            VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
            CornerRadius = FluentLayoutHelpers.OnPlatform(2f, 3f),
            HasShadow = false,
            Margin = 0,
            Padding = 0,

            Content = new Frame
            {
                WidthRequest = 148,
                HeightRequest = 4,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                CornerRadius = FluentLayoutHelpers.OnPlatform(2f, 3f),
                HasShadow = false,
                BackgroundColor = Xamarin.Forms.Color.Transparent,
                Margin = 0,
                Padding = 0,
                Content = FileProgressBar,
                IsClippedToBounds = true
            }
        }.SetDynamicResourceFluent(Frame.BorderColorProperty, "PlaceholderColor");

        /// <summary>
        /// Gets a new progress bar and keeps a reference to it.
        /// </summary>
        ProgressBar FileProgressBar => new ProgressBar
        {
            WidthRequest = 150,
            Margin = 0,
            HeightRequest = 6,
            HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
            VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
            BackgroundColor = Xamarin.Forms.Color.Transparent
        }.Assign(out _progressBar);
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="T:ZendaLio.Forms.Views.FramedProgressBar"/> class.
        /// </summary>
        public FramedProgressBar()
        {
            // Build must run before Progress or OverrideWidth changes, because both handlers
            // dereference _progressBar and Content.
            Build();
        }

        /// <summary>
        /// Setting Content also sets _progressBar, as a side effect of evaluating ProgressBarFrame.
        /// </summary>
        void Build()
        {
           Content = ProgressBarFrame;
        }
    }
}
