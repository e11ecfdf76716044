/*
 * Shows a forgot-passcode popup whose view tree is built entirely in code and driven by bindings
 * to a LockerForgotPasscodeViewModel set as BindingContext. Build places a rounded card inside a
 * full-size AbsoluteLayout. In the card, a Lottie animation and a checkmark glyph swap visibility
 * on HasSentRequest, labels and buttons bind their text, and view-model flags show or hide the
 * primary button and the activity indicator. Tapping the background, the secondary button and the
 * hardware back button all lead to PopPopupCommand. OnAppearing starts the animation after a delay
 * and relies on the view created in Build.
 */
using System.Threading.Tasks;
using Lottie.Forms;
using ZendaLio.Forms.Resources;
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable.ViewModels.Locker;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;

namespace ZendaLio.Forms.Views.Locker
{
    public class LockerForgotPasswordPopupPage : PopupPage
    {
        /// <summary>
        /// Captured in Build through Assign so that OnAppearing can start playback. Because the
        /// constructor calls Build, this is set as soon as the page exists.
        /// </summary>
        AnimationView _animationView;

        /// <summary>
        /// Uses an as cast, so this is null until a BindingContext of this type is assigned.
        /// OnBackButtonPressed needs it to be set.
        /// </summary>
        LockerForgotPasscodeViewModel ViewModel => BindingContext as LockerForgotPasscodeViewModel;

		public LockerForgotPasswordPopupPage()
        {
            // Build runs first so that Content and _animationView exist before any lifecycle
            // override touches them.
            Build();

            // This popup-library property lets a tap outside the card dismiss the page. The outer
            // layout also binds its own tap to PopPopupCommand.
            CloseWhenBackgroundIsClicked = true;

            // Sets an empty title for the back button that a NavigationPage shows on a page pushed
            // after this one.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
		}

        void Build()
        {
            // The layout fills the popup. The tap gesture attached at the end of Build routes any
            // tap on it that the card does not take to PopPopupCommand.
            var maskAndPopupLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new Frame
                    {
                        // Proportional bounds (0.5, 0.5, 1, 1) with all flags make the card span
                        // the whole layout. The 32-unit side margins and centred vertical options
                        // keep it inset from the edges.
                        Padding = 25,
                        CornerRadius = 20,
                        HasShadow = false,
                        Margin = new Thickness(32, 0),
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        Content = new StackLayout
                        {
                            Spacing = 10,
                            Children =
                            {
                                new AnimationView
                                {
                                    // This view and the checkmark image below bind the same
                                    // HasSentRequest flag, one through BooleanNegation, so only
                                    // one of them shows at a time. While the flag is false the
                                    // animation shows; once it is true the checkmark does.
                                    HeightRequest = 200,
                                    CacheComposition = false,
                                    RepeatMode = RepeatMode.Reverse,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                }
                                .LoadAnimationByName("lockerpasscodereset").Assign(out _animationView)
                                .Bind(IsVisibleProperty, nameof(LockerForgotPasscodeViewModel.HasSentRequest), converter: FuncValueConverters.BooleanNegation),

                                new Image
                                {
                                    HeightRequest = 200,
                                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                                    Source = new FontImageSource
                                    {
                                        FontFamily = Styles.ThriveIconFontFamily,
                                        Glyph = ThriveIcon.Checkmarkfilters,
                                        Size = 100
                                    }.SetDynamicResourceFluent(FontImageSource.ColorProperty, "PrimaryBodyColor")
                                }
                                .Bind(IsVisibleProperty, nameof(LockerForgotPasscodeViewModel.HasSentRequest)),

                                new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    HorizontalTextAlignment = TextAlignment.Center
                                }
                                .SetDynamicResourceFluent(StyleProperty, "HeadingLabel")
                                .SetDynamicResourceFluent(Label.TextColorProperty, "PrimaryBodyColor")
                                .Bind(Label.TextProperty, nameof(LockerForgotPasscodeViewModel.TitleText)),

                                new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    HorizontalTextAlignment = TextAlignment.Center
                                }
                                .SetDynamicResourceFluent(Label.TextColorProperty, "PrimaryBodyColor")
                                .Bind(Label.TextProperty, nameof(LockerForgotPasscodeViewModel.ExplanatoryText)),

                                new Button
                                {
                                    Margin = new Thickness(0, 15, 0, 0),
                                    HorizontalOptions = LayoutOptions.Center
                                }
                                .SetDynamicResourceFluent(StyleProperty, "FloatingButton")
                                .Bind(Button.TextProperty, nameof(LockerForgotPasscodeViewModel.SendRequestButtonText))
                                .Bind(Button.CommandProperty, nameof(ViewModel.ForgotPasscodeButtonCommand))
                                .Bind(IsVisibleProperty, nameof(LockerForgotPasscodeViewModel.ShowPrimaryButton)),

                                new ActivityIndicator
                                {
                                    HeightRequest = Styles.ButtonActivityIndicatorHeight,
                                    IsRunning = true,
                                    Margin = new Thickness(0, 15, 0, 0),
                                    VerticalOptions = LayoutOptions.CenterAndExpand,
                                    HorizontalOptions = LayoutOptions.CenterAndExpand
                                }
                                .Bind(IsVisibleProperty, nameof(LockerForgotPasscodeViewModel.ShowActivityIndicator))
                                .SetDynamicResourceFluent(ActivityIndicator.ColorProperty, "PrimaryBodyColor"),

                                new Button
                                {
                                    BackgroundColor = Color.Transparent,
                                    HorizontalOptions = LayoutOptions.Center,
                                }
                                .SetDynamicResourceFluent(StyleProperty, "BorderlessButton")
                                .SetDynamicResourceFluent(Button.TextColorProperty, "PrimaryBodyColor")
                                .Bind(Button.TextProperty, nameof(LockerForgotPasscodeViewModel.SecondaryButtonText))
                                .Bind(Button.CommandProperty, nameof(ViewModel.PopPopupCommand))
                            }
                        }
                    }
                    .SetDynamicResourceFluent(Frame.BackgroundColorProperty, "TextBackgroundColor")
                    .AbsoluteBounds(0.5, 0.5, 1, 1)
                    .AbsoluteFlags(AbsoluteLayoutFlags.All)
                },
            }
            .TapGesture(g => g.Bind(TapGestureRecognizer.CommandProperty, nameof(ViewModel.PopPopupCommand)));

            // Content is assigned last, after the whole tree and its bindings have been built.
            Content = maskAndPopupLayout;
        }

        protected override void OnAppearing()
        {
            // Waits 500 ms, then marshals PlayAnimation onto the main thread, because the
            // ContinueWith continuation may run off the UI thread. The task is not awaited, so
            // base.OnAppearing runs at once, before playback starts.
            Task.Delay(500).ContinueWith(x => Device.BeginInvokeOnMainThread(() => _animationView.PlayAnimation()));

            base.OnAppearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // CanExecute is checked first, so a command that is currently disabled is skipped
            // instead of being executed.
            if(ViewModel.PopPopupCommand.CanExecute(null))
            {
                ViewModel.PopPopupCommand.Execute(null);
            }

            // Returning true consumes every back press, so the page never closes itself on back;
            // it is dismissed only through the command.
            return true;
        }
	}
}
