/*
 * Shows a passcode-reset request popup whose entire layout is built in code by the constructor and
 * bound by property name to a LockerForgotPasscodeViewModel expected as the BindingContext.
 * HasSentRequest swaps the animation for a static icon, while ShowPrimaryButton and
 * ShowActivityIndicator decide whether the send button and the spinner are shown. The popup closes
 * on a tap outside it, and the layout's tap gesture, the secondary button and the back button all
 * run PopPopupCommand. Build must run before OnAppearing, which plays the animation held in
 * _animationView after a short delay.
 */
using Lottie.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable.ViewModels.Locker;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace ZendaLio.Forms.Views.Locker
{
    /// <summary>
    /// The Popup used to request a password reset for the locker
    /// </summary>
    public sealed class LockerForgotPasscodePage : PopupPage
    {
        #region Instance Variables
        /// <summary>
        /// Set inside Build through Assign so OnAppearing can start playback; it stays null until
        /// Build has run.
        /// </summary>
        AnimationView _animationView;
        #endregion

        #region Properties
        /// <summary>
        /// Evaluates to null when the BindingContext is any other type, so OnBackButtonPressed
        /// relies on the context being this view model.
        /// </summary>
        LockerForgotPasscodeViewModel ViewModel => BindingContext as LockerForgotPasscodeViewModel;
        #endregion

        #region Constructors
        public LockerForgotPasscodePage()
        {
            // Runs first so _animationView is assigned before the page can appear.
            Build();

            // A tap outside the popup closes it directly through the popup library, without going
            // through the view model.
            CloseWhenBackgroundIsClicked = true;
            // An empty title leaves the text beside the back arrow blank on pages pushed after
            // this one.
            NavigationPage.SetBackButtonTitle(this, String.Empty);
        }
        #endregion

        #region Overridden Methods
        protected override void OnAppearing()
        {
            // The delay continuation runs off the UI thread, so playback is marshalled back with
            // BeginInvokeOnMainThread; the task is not awaited, so OnAppearing returns at once and
            // playback starts about 500 ms later.
            Task.Delay(500).ContinueWith(task => Device.BeginInvokeOnMainThread(_animationView.PlayAnimation));

            base.OnAppearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // Dismissal goes through the view model command, checked with CanExecute first so a
            // disabled command is skipped.
            if (ViewModel.PopPopupCommand.CanExecute(null))
                ViewModel.PopPopupCommand.Execute(null);

            // Returning true marks the press as handled, so the platform never closes the popup by
            // itself; if CanExecute is false the back button does nothing.
            return true;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The AbsoluteLayout fills the popup and its tap gesture runs PopPopupCommand; the Frame
        /// gets proportional bounds (0.5, 0.5, 1, 1) with AbsoluteLayoutFlags.All, which centre it
        /// and size it to the whole layout.
        /// </summary>
        void Build() => Content = new AbsoluteLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Children =
            {
                new Frame
                {
                    // The card stacks the visual, title, explanatory text and buttons; the send
                    // button and spinner share a 15-point top margin and are shown according to
                    // ShowPrimaryButton and ShowActivityIndicator, while the secondary button is
                    // always visible.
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
                                // The animation and the icon image below bind the same
                                // HasSentRequest value, the animation through BooleanNegation, so
                                // exactly one of them is visible: the animation while
                                // HasSentRequest is false and the icon once it is true.
                                HeightRequest = 200,
                                CacheComposition = false,
                                RepeatMode = RepeatMode.Reverse,
                                HorizontalOptions = LayoutOptions.FillAndExpand
                            }
                            .LoadAnimationByName("lockerpasscodereset")
                            .Assign(out _animationView)
                            .Bind(VisualElement.IsVisibleProperty, nameof(LockerForgotPasscodeViewModel.HasSentRequest),
                                converter: FuncValueConverters.BooleanNegation),
                            new Image
                            {
                                HeightRequest = 200,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                Source = new FontImageSource
                                {
                                    FontFamily = Styles.ThriveIconFontFamily,
                                    Glyph = "\uE80B",
                                    Size = 100
                                }
                                .SetDynamicResourceFluent(FontImageSource.ColorProperty, nameof(Styles.PrimaryBodyColor))
                            }
                            .Bind(VisualElement.IsVisibleProperty, nameof(LockerForgotPasscodeViewModel.HasSentRequest)),
                            new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Center,
                            }
                            .SetDynamicResourceFluent(Label.StyleProperty, "HeadingLabel")
                            .SetDynamicResourceFluent(Label.TextColorProperty, nameof(Styles.PrimaryBodyColor))
                            .Bind(Label.TextProperty, nameof(LockerForgotPasscodeViewModel.TitleText)),
                            new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Center,
                            }
                            .SetDynamicResourceFluent(Label.TextColorProperty, nameof(Styles.PrimaryBodyColor))
                            .Bind(Label.TextProperty, nameof(LockerForgotPasscodeViewModel.ExplanatoryText)),
                            new Button
                            {
                                Margin = new Thickness(0, 15, 0, 0),
                                HorizontalOptions = LayoutOptions.Center
                            }
                            .SetDynamicResourceFluent(Button.StyleProperty, "FloatingButton")
                            .Bind(Button.TextProperty, nameof(LockerForgotPasscodeViewModel.SendRequestButtonText))
                            .Bind(Button.CommandProperty, nameof(LockerForgotPasscodeViewModel.ForgotPasscodeButtonCommand))
                            .Bind(VisualElement.IsVisibleProperty, nameof(LockerForgotPasscodeViewModel.ShowPrimaryButton)),
                            new ActivityIndicator
                            {
                                IsRunning = true,
                                Margin = new Thickness(0, 15, 0, 0),
                                HeightRequest = Styles.ButtonActivityIndicatorHeight,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                HorizontalOptions = LayoutOptions.CenterAndExpand
                            }
                            .Bind(VisualElement.IsVisibleProperty, nameof(LockerForgotPasscodeViewModel.ShowActivityIndicator))
                            .SetDynamicResourceFluent(ActivityIndicator.ColorProperty, nameof(Styles.PrimaryBodyColor)),
                            new Button
                            {
                                BackgroundColor = Color.Transparent,
                                HorizontalOptions = LayoutOptions.Center
                            }
                            .SetDynamicResourceFluent(Button.StyleProperty, "BorderlessButton")
                            .SetDynamicResourceFluent(Button.TextColorProperty, nameof(Styles.PrimaryBodyColor))
                            .Bind(Button.TextProperty, nameof(LockerForgotPasscodeViewModel.SecondaryButtonText))
                            .Bind(Button.CommandProperty, nameof(LockerForgotPasscodeViewModel.PopPopupCommand))
                        }
                    }
                }
                .AbsoluteBounds(0.5, 0.5, 1, 1)
                .AbsoluteFlags(AbsoluteLayoutFlags.All)
                .SetDynamicResourceFluent(Frame.BackgroundColorProperty, nameof(Styles.TextBackgroundColor))
            }
        }
        .TapGesture(g => g.Bind(TapGestureRecognizer.CommandProperty, nameof(LockerForgotPasscodeViewModel.PopPopupCommand)));
        #endregion
    }
}
