/*
 * Builds a two-faced control in an AbsoluteLayout and switches between its faces through bindable
 * properties. One face is a floating button. The other is an alternate area holding an icon, a
 * label and a text button. A third child is an activity indicator. Setting ToggleState, IsBusy or
 * any text or icon property runs a static callback, which copies the value into the matching child
 * and then recomputes visibility, mostly through SetVisibility. A click on either button runs its
 * command and, when toggling is enabled, moves ToggleState to the other face first.
 */
using System;
using System.Windows.Input;
using ZendaLio.Forms.Effects;
using ZendaLio.Portable;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Markup;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Its state is held in bindable properties with OneWay default binding. Every callback reads
    /// the child views created in the constructor.
    /// </summary>
    public class ToggleButton : ContentView
    {
        public ToggleButton()
        {
            // The property callbacks dereference the child fields that Build assigns, so Build
            // must run before any bindable property is set or bound.
            Build();
        }

        /// <summary>
        /// Filled through Assign(out ...) while Build runs and not assigned anywhere else.
        /// UntoggleImage, UntoggleLabel and UntoggleButton live inside UntoggleStackLayout;
        /// ToggleOnButton and ToggleActivityIndicator sit directly in the AbsoluteLayout.
        /// </summary>
        private Button UntoggleButton;
        private Button ToggleOnButton;
        private Label UntoggleLabel;
        private Image UntoggleImage;
        private StackLayout UntoggleStackLayout;
        private ActivityIndicator ToggleActivityIndicator;

        public static readonly BindableProperty ButtonTextProperty = BindableProperty.Create(propertyName: "ButtonText", returnType: typeof(string), declaringType: typeof(ToggleButton), defaultValue: default(string), propertyChanged: OnButtonTextPropertyChanged, defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ToggleIconSourceProperty = BindableProperty.Create(propertyName: "ToggleIconSource", returnType: typeof(string), declaringType: typeof(ToggleButton), defaultValue: default(string), propertyChanged: OnToggleIconSourcePropertyChanged, defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ToggleLabelTextProperty = BindableProperty.Create(propertyName: "ToggleLabelText", returnType: typeof(string), declaringType: typeof(ToggleButton), defaultValue: default(string), propertyChanged: OnToggleLabelPropertyChanged, defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ToggleButtonTextProperty = BindableProperty.Create(propertyName: "ToggleButtonText", returnType: typeof(string), declaringType: typeof(ToggleButton), defaultValue: default(string), propertyChanged: OnToggleButtonPropertyChanged, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Its callback only shows or hides the alternate area. SetVisibility can also force it to
        /// false when the icon, label and button text are all empty.
        /// </summary>
        public static readonly BindableProperty IsToggleEnabledProperty = BindableProperty.Create(propertyName: "IsToggleEnabled", returnType: typeof(bool), declaringType: typeof(ToggleButton), defaultValue: default(bool), propertyChanged: OnIsToggleEnabledPropertyChanged, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// A change runs StateChange and then SetVisibility. As with every bindable property here,
        /// the callback fires only when the new value differs from the current one, so setting the
        /// same state again redraws nothing.
        /// </summary>
        public static readonly BindableProperty ToggleStateProperty = BindableProperty.Create(propertyName: "ToggleState", returnType: typeof(ToggleButtonState), declaringType: typeof(ToggleButton), defaultValue: default(ToggleButtonState), propertyChanged: OnToggleStatePropertyChanged, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The command properties have no change callback. They are read only when a click happens,
        /// so rebinding them alters nothing on screen.
        /// </summary>
        public static readonly BindableProperty ButtonCommandProperty = BindableProperty.Create(propertyName: "ButtonCommand", returnType: typeof(ICommand), declaringType: typeof(ToggleButton), defaultValue: default(ICommand), defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ButtonCommandParametersProperty = BindableProperty.Create(propertyName: "ButtonCommandParameters", returnType: typeof(object), declaringType: typeof(ToggleButton), defaultValue: default(object), defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty UntoggleCommandProperty = BindableProperty.Create(propertyName: "UntoggleCommand", returnType: typeof(ICommand), declaringType: typeof(ToggleButton), defaultValue: default(ICommand), defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty UntoggleCommandParametersProperty = BindableProperty.Create(propertyName: "UntoggleCommandParameters", returnType: typeof(object), declaringType: typeof(ToggleButton), defaultValue: default(object), defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// While true, both faces are hidden, both buttons are disabled and the indicator shows;
        /// see OnIsBusyPropertyChanged.
        /// </summary>
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(propertyName: "IsBusy", returnType: typeof(bool), declaringType: typeof(ToggleButton), defaultValue: default(bool), propertyChanged: OnIsBusyPropertyChanged, defaultBindingMode: BindingMode.OneWay);        

        #region "Properties"

        public string ButtonText
        {
            get { return (string)GetValue(ButtonTextProperty); }
            set { SetValue(ButtonTextProperty, value); }
        }

        public string ToggleIconSource
        {
            get { return (string)GetValue(ToggleIconSourceProperty); }
            set { SetValue(ToggleIconSourceProperty, value); }
        }

        public string ToggleLabelText
        {
            get { return (string)GetValue(ToggleLabelTextProperty); }
            set { SetValue(ToggleLabelTextProperty, value); }
        }

        public string ToggleButtonText
        {
            get { return (string)GetValue(ToggleButtonTextProperty); }
            set { SetValue(ToggleButtonTextProperty, value); }
        }

        public bool IsToggleEnabled
        {
            get { return (bool)GetValue(IsToggleEnabledProperty); }
            set { SetValue(IsToggleEnabledProperty, value); }
        }

        public ToggleButtonState ToggleState
        {
            get { return (ToggleButtonState)GetValue(ToggleStateProperty); }
            set { SetValue(ToggleStateProperty, value); }
        }

        public ICommand ButtonCommand
        {
            get { return (ICommand)GetValue(ButtonCommandProperty); }
            set { SetValue(ButtonCommandProperty, value); }
        }

        public object ButtonCommandParameters
        {
            get { return GetValue(ButtonCommandParametersProperty); }
            set { SetValue(ButtonCommandParametersProperty, value); }
        }

        public ICommand UntoggleCommand
        {
            get { return (ICommand)GetValue(UntoggleCommandProperty); }
            set { SetValue(UntoggleCommandProperty, value); }
        }

        public object UntoggleCommandParameters
        {
            get { return GetValue(UntoggleCommandParametersProperty); }
            set { SetValue(UntoggleCommandParametersProperty, value); }
        }

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        #endregion

        #region "Methods"

        private void Build()
        {
            // Later children are drawn above earlier ones, so the floating button lies on top
            // where it overlaps the others. Each child starts hidden until a callback makes it
            // visible.
            Content = new AbsoluteLayout
            {
                BackgroundColor = Color.Transparent,

                HorizontalOptions = LayoutOptions.CenterAndExpand,

                Children =
                {
                    ActivityIndicatorView(),
                    UntoggleButtonView(),
                    ToggleButtonView()
                }
            };
        }

        /// <summary>
        /// This is the floating face; it is visible only in the Toggled state, as decided by
        /// SetVisibility.
        /// </summary>
        private Button ToggleButtonView() =>

            new Button
            {
                Margin = new Thickness(0, 30, 0, 35),

                HorizontalOptions = LayoutOptions.Center,
                IsVisible = false,                

                Style = Styles.FloatingButton,

                VerticalOptions = LayoutOptions.Center
            }
            .Assign(out ToggleOnButton)
            .Effects(new RoundedRectShadowEffect())
            .Invoke(tap =>
            {
                // Subscribed once when the view is built. The handler reads the command at click
                // time, so a later rebinding takes effect without resubscribing.
                tap.Clicked += Button_Clicked;
            });            

        /// <summary>
        /// This is the alternate face. It shows while the state is not Toggled, toggling is enabled
        /// and IsBusy is false.
        /// </summary>
        private StackLayout UntoggleButtonView() =>
            
            new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = false,

                Orientation = StackOrientation.Vertical,

                Children =
                {
                    new Frame
                    {
                        // The icon sits in a 30 by 30 frame whose corner radius is 25 on Android
                        // and 0 on other platforms.
                        Margin = new Thickness(0, 10, 0, 0),

                        Padding = 0,

                        HasShadow = false,

                        HeightRequest = 30,
                        HorizontalOptions = LayoutOptions.Center,
                        WidthRequest = 30,

                        CornerRadius = (DeviceInfo.Platform == DevicePlatform.Android) ? 25 : 0,

                        Content = new Image
                        {
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Fill,                            
                        }
                        .Assign(out UntoggleImage)
                    },

                    new Label
                    {
                        Margin = new Thickness(25, 0, 25, 0),

                        FontSize = Styles.ModularPageHeadingThreeSize,
                        HorizontalOptions = LayoutOptions.Center,
                        HorizontalTextAlignment = TextAlignment.Center,
                        Style = Styles.LatoLabel
                    }
                    .Assign(out UntoggleLabel),

                    new Button
                    {
                        BackgroundColor = Color.Transparent,

                        FontSize = Styles.ModularPageHeadingFourSize,
                        HorizontalOptions = LayoutOptions.Center,
                        TextTransform = TextTransform.None
                    }
                    .SetDynamicResourceFluent(Button.TextColorProperty, "CommentIconColor")
                    .Assign(out UntoggleButton)
                    .Invoke(tap =>
                    {
                        // Clicking this button moves the control to the Toggled face.
                        tap.Clicked += UntoggleButton_Clicked;
                    })
                }
            }
            .AbsoluteBounds()
            .Assign(out UntoggleStackLayout)
            .AbsoluteFlags();

        /// <summary>
        /// The indicator is created already running, so changing IsVisible alone shows or hides a
        /// spinning indicator.
        /// </summary>
        private ActivityIndicator ActivityIndicatorView() =>

                new ActivityIndicator()
                {
                    Margin = new Thickness(0, 30, 0, 35),

                    IsRunning = true,
                    IsVisible = false,

                    VerticalOptions = LayoutOptions.Center,

                    Color = Color.Black
                }
                .Assign(out ToggleActivityIndicator)
                .AbsoluteBounds()
                .AbsoluteFlags();        

        /// <summary>
        /// Returns early when the command is null. A null parameter is passed on to the command
        /// as is.
        /// </summary>
        private void Button_Clicked(object sender, EventArgs e)
        {
            if(ButtonCommand == null)
            {
                return;
            }            

            // The state moves before the command runs, so the ToggleState callbacks have already
            // redrawn the control by the time the command executes. For example, with toggling
            // enabled and the state Toggled, a click sets Untoggled, which hides the floating
            // button, and then calls the command.
            if (IsToggleEnabled)
            {
                ToggleState = ToggleButtonState.Untoggled;
            }

            // If CanExecute returns false, the state change above still stands.
            if (ButtonCommand.CanExecute(ButtonCommandParameters))
            {
                ButtonCommand.Execute(ButtonCommandParameters);
            }
        }

        /// <summary>
        /// Mirrors Button_Clicked for the alternate face. It also needs only a non-null command,
        /// and it sets Toggled instead of Untoggled.
        /// </summary>
        private void UntoggleButton_Clicked(object sender, EventArgs e)
        {
            if (UntoggleCommand == null)
            {
                return;
            }            

            // As in Button_Clicked, the face switches before the command runs and stays switched
            // even if CanExecute refuses.
            if (IsToggleEnabled)
            {
                ToggleState = ToggleButtonState.Toggled;
            }

            // The parameter is passed unchanged to both CanExecute and Execute.
            if (UntoggleCommand.CanExecute(UntoggleCommandParameters))
            {
                UntoggleCommand.Execute(UntoggleCommandParameters);
            }
        }

        #endregion                

        #region "Delegates"

        /// <summary>
        /// Called only from OnToggleStatePropertyChanged, which runs SetVisibility right
        /// afterwards. That call recomputes IsVisible on both faces, so the lasting effect of this
        /// method is the IsEnabled value it gives the floating button.
        /// </summary>
        private static void StateChange(ToggleButton bindable, object newValue)
        {
            if (!bindable.IsToggleEnabled)
            {
                ToggleViewVisibility(bindable, false);
            }

            // A boxed enum unboxes to the nullable type. Any other value, including null, falls
            // back to Inactive.
            var value = newValue as ToggleButtonState? ?? ToggleButtonState.Inactive;

            switch (value)
            {
                case ToggleButtonState.Untoggled:
                    ToggleViewVisibility(bindable, true);
                    break;
                case ToggleButtonState.Toggled:
                    ToggleViewVisibility(bindable, false);
                    // The button stays disabled if the state becomes Toggled while IsBusy is set.
                    // OnIsBusyPropertyChanged enables it once busy ends.
                    bindable.ToggleOnButton.IsEnabled = !bindable.IsBusy;
                    break;
                // Inactive, Unset and any undefined enum value land here. ToggleViewVisibility(false)
                // shows the floating button, so it is also disabled to stay inert. Entering
                // Toggled or OnIsBusyPropertyChanged enables it again.
                default:
                    ToggleViewVisibility(bindable, false);
                    bindable.ToggleOnButton.IsEnabled = false;
                    break;
            }
        }

        /// <summary>
        /// Works from the current values of all properties rather than from the change that
        /// triggered it, so each callback can call it in any order and get the same result.
        /// </summary>
        private static void SetVisibility(ToggleButton bindable)
        {
            // With no icon, label or button text, the alternate area has nothing to show, so
            // toggling is switched off. Setting IsToggleEnabled runs its own callback when the
            // value changes. Later clicks then leave ToggleState alone.
            if(string.IsNullOrEmpty(bindable.ToggleIconSource) && string.IsNullOrEmpty(bindable.ToggleLabelText) && string.IsNullOrEmpty(bindable.ToggleButtonText))
            {
                bindable.UntoggleStackLayout.IsVisible = false;

                bindable.IsToggleEnabled = false;
            }

            // For example, state Untoggled with IsToggleEnabled true and IsBusy false gives a
            // visible area. The same values with IsBusy true, or with state Toggled, hide it.
            bindable.UntoggleStackLayout.IsVisible = bindable.ToggleState != ToggleButtonState.Toggled && bindable.IsToggleEnabled && !bindable.IsBusy;

            if(bindable.UntoggleStackLayout.IsVisible)
            {
                // The image and the text button are updated only while the area is shown. While it
                // is hidden they keep their previous values, and those values apply if another
                // path, such as OnIsToggleEnabledPropertyChanged, makes the area visible.
                bindable.UntoggleImage.IsVisible = !string.IsNullOrEmpty(bindable.ToggleIconSource);

                // Contains here is case-sensitive. For example, an icon of "minusicon.png" shows
                // the image but hides the button, "plusicon.png" shows both, and no icon hides
                // both.
                bindable.UntoggleButton.IsVisible = !string.IsNullOrEmpty(bindable.ToggleIconSource) ? !bindable.ToggleIconSource.Contains("minusicon.png") : false;
            }

            // For example, state Toggled with ButtonText "Save" and IsBusy false shows the button.
            // An empty caption hides it even in the Toggled state.
            bindable.ToggleOnButton.IsVisible = (bindable.ToggleState == ToggleButtonState.Toggled) && !string.IsNullOrEmpty(bindable.ButtonText) && !bindable.IsBusy;
        }

        /// <summary>
        /// Shows exactly one of the two faces. Callers that need the floating button inert set
        /// IsEnabled on it separately.
        /// </summary>
        private static void ToggleViewVisibility(ToggleButton bindable, bool toggleAreaVisible)
        {
            bindable.UntoggleStackLayout.IsVisible = toggleAreaVisible;

            bindable.ToggleOnButton.IsVisible = !toggleAreaVisible;
        }

        /// <summary>
        /// Sets the caption and recomputes visibility, since an empty caption hides the floating
        /// button.
        /// </summary>
        private static void OnButtonTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ToggleButton).ToggleOnButton.Text = newValue as string;
            SetVisibility(bindable as ToggleButton);
        }

        /// <summary>
        /// The icon path serves both as the image source and, through SetVisibility, as the test
        /// for whether the image and the text button show.
        /// </summary>
        private static void OnToggleIconSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ToggleButton).UntoggleImage.Source = (newValue as string);
            SetVisibility(bindable as ToggleButton);
        }

        /// <summary>
        /// Besides setting the text, a non-empty label is one of the three strings that keep
        /// toggling available in SetVisibility.
        /// </summary>
        private static void OnToggleLabelPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ToggleButton).UntoggleLabel.Text = newValue as string;
            SetVisibility(bindable as ToggleButton);
        }

        /// <summary>
        /// This caption is the third string SetVisibility checks before it turns toggling off.
        /// </summary>
        private static void OnToggleButtonPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ToggleButton).UntoggleButton.Text = newValue as string;
            SetVisibility(bindable as ToggleButton);
        }

        /// <summary>
        /// Only the area's own visibility changes here. ToggleState, IsBusy and the image and
        /// button inside are not consulted until the next callback that runs SetVisibility.
        /// </summary>
        private static void OnIsToggleEnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ToggleButton).UntoggleStackLayout.IsVisible = newValue as bool? ?? false;
        }

        private static void OnToggleStatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // StateChange runs first and fixes the floating button's IsEnabled. SetVisibility then
            // settles visibility from all the properties.
            StateChange(bindable as ToggleButton, newValue);
            SetVisibility(bindable as ToggleButton);
        }

        private static void OnIsBusyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A value that is not a boxed bool counts as false.
            var value = newValue as bool? ?? false;            

            (bindable as ToggleButton).ToggleOnButton.IsEnabled = !value;
            (bindable as ToggleButton).UntoggleButton.IsEnabled = !value;

            (bindable as ToggleButton).ToggleOnButton.IsVisible = (bindable as ToggleButton).ToggleState == ToggleButtonState.Toggled ? !value : false;
            (bindable as ToggleButton).UntoggleStackLayout.IsVisible = (bindable as ToggleButton).ToggleState != ToggleButtonState.Toggled ? !value : false;

            (bindable as ToggleButton).ToggleActivityIndicator.IsVisible = value;

            // SetVisibility runs only when busy ends, to refine the faces by caption, icon and
            // IsToggleEnabled. While busy, the settings above stand with both faces hidden. For
            // example, in the Toggled state, clearing busy enables both buttons and shows the
            // floating button only if ButtonText is non-empty.
            if (!value)
            {
                SetVisibility(bindable as ToggleButton);
            }
        }

        #endregion
    }
}
