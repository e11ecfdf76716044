/*
 * Builds a fixed intro-screen layout once, in the constructor. Each bindable property pushes its
 * new value straight into its control through a propertyChanged callback, instead of the controls
 * binding themselves. IsBusy and IsReachable both feed UpdateState, which decides the spinner and
 * the button together. TransitionLottieArea is a plain property rather than a bindable one, so it
 * cannot be bound; setting it shows the named animation and loads it.
 */
using System.Windows.Input;
using Lottie.Forms;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Template of an intro screen: the user's picture over an animation, a title, a description
    /// and a primary button. The button works only while online and not busy.
    /// </summary>
    public class TabTemplatePageView : ContentView
    {
        /// <summary>
        /// The callbacks run only when a value changes, never for the null default, and they rely
        /// on the controls the constructor creates. Because of the "as" cast, a value of the wrong
        /// type sets the control to null.
        /// </summary>
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create(nameof(TitleText), typeof(string), typeof(TabTemplatePageView), null,
            propertyChanged: (b, o, n) => ((TabTemplatePageView)b)._titleLabel.Text = n as string);

        public static readonly BindableProperty Description1TextProperty = BindableProperty.Create(nameof(Description1Text), typeof(string), typeof(TabTemplatePageView), null,
            propertyChanged: (b, o, n) => ((TabTemplatePageView)b)._descriptionLabel.Text = n as string);

        public static readonly BindableProperty PrimaryButtonTextProperty = BindableProperty.Create(nameof(PrimaryButtonText), typeof(string), typeof(TabTemplatePageView), null,
            propertyChanged: (b, o, n) => ((TabTemplatePageView)b)._primaryButton.Text = n as string);

        public static readonly BindableProperty PrimaryButtonCommandProperty = BindableProperty.Create(nameof(PrimaryButtonCommand), typeof(ICommand), typeof(TabTemplatePageView), null,
            propertyChanged: (b, o, n) => ((TabTemplatePageView)b)._primaryButton.Command = n as ICommand);

        /// <summary>
        /// Neither callback runs for the defaults (IsBusy false, IsReachable true). The controls'
        /// initial state already matches what UpdateState would give for those values: spinner
        /// hidden, button enabled.
        /// </summary>
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(TabTemplatePageView), false,
            propertyChanged: (b, o, n) => ((TabTemplatePageView)b).UpdateState());

        public static readonly BindableProperty IsReachableProperty = BindableProperty.Create(nameof(IsReachable), typeof(bool), typeof(TabTemplatePageView), true,
            propertyChanged: (b, o, n) => ((TabTemplatePageView)b).UpdateState());

        public static readonly BindableProperty UserProfileImageSourceProperty = BindableProperty.Create(nameof(UserProfileImageSource), typeof(ImageSource), typeof(TabTemplatePageView), null,
            propertyChanged: (b, o, n) => ((TabTemplatePageView)b)._profileImage.Source = n as ImageSource);

        /// <summary>
        /// All six controls are created in the constructor and never replaced, so the property
        /// callbacks can reach them at any time.
        /// </summary>
        readonly CircleImage _profileImage;
        readonly AnimationView _animationView;
        readonly Label _titleLabel;
        readonly Label _descriptionLabel;
        readonly Button _primaryButton;
        readonly ActivityIndicator _activityIndicator;
        string _transitionLottieArea;

        public TabTemplatePageView()
        {
            _profileImage = new CircleImage
            {
                Aspect = Aspect.AspectFill,
                HeightRequest = 96,
                WidthRequest = 96,
                StrokeWidth = 2,
                HorizontalOptions = LayoutOptions.Center
            };
            // The animation stays hidden until TransitionLottieArea gets a non-empty name.
            // AutoPlay then starts it as soon as it loads.
            _animationView = new AnimationView
            {
                AutoPlay = true,
                HeightRequest = 160,
                IsVisible = false
            };
            _titleLabel = new Label { Style = Styles.HeadingLabel, HorizontalTextAlignment = TextAlignment.Center };
            _descriptionLabel = new Label { Style = Styles.LatoLabel, HorizontalTextAlignment = TextAlignment.Center };
            // A dynamic resource follows the "SecondaryBodyColor" key at run time, so swapping the
            // resource dictionary recolours the label without rebuilding the view.
            _descriptionLabel.SetDynamicResource(Label.TextColorProperty, "SecondaryBodyColor");
            _primaryButton = new Button { Style = Styles.RoundedButton, Margin = new Thickness(0, 20, 0, 0) };
            _primaryButton.SetDynamicResource(BackgroundColorProperty, "BrandedButtonColor");
            // IsRunning is fixed at true, so showing or hiding the spinner is all UpdateState has
            // to do.
            _activityIndicator = new ActivityIndicator { IsVisible = false, IsRunning = true };

            // The order of the children is the order on screen, top to bottom. The ScrollView lets
            // the whole column scroll when it is taller than the screen.
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = new Thickness(Styles.HorizontalMargin * 2, 40),
                    Spacing = 16,
                    Children =
                    {
                        _profileImage,
                        _animationView,
                        _titleLabel,
                        _descriptionLabel,
                        _primaryButton,
                        _activityIndicator
                    }
                }
            };
        }

        public string TitleText
        {
            get => (string)GetValue(TitleTextProperty);
            set => SetValue(TitleTextProperty, value);
        }

        public string Description1Text
        {
            get => (string)GetValue(Description1TextProperty);
            set => SetValue(Description1TextProperty, value);
        }

        public string PrimaryButtonText
        {
            get => (string)GetValue(PrimaryButtonTextProperty);
            set => SetValue(PrimaryButtonTextProperty, value);
        }

        public ICommand PrimaryButtonCommand
        {
            get => (ICommand)GetValue(PrimaryButtonCommandProperty);
            set => SetValue(PrimaryButtonCommandProperty, value);
        }

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public bool IsReachable
        {
            get => (bool)GetValue(IsReachableProperty);
            set => SetValue(IsReachableProperty, value);
        }

        public ImageSource UserProfileImageSource
        {
            get => (ImageSource)GetValue(UserProfileImageSourceProperty);
            set => SetValue(UserProfileImageSourceProperty, value);
        }

        /// <summary>
        /// Name of the app's animation shown above the title; null shows none.
        /// </summary>
        public string TransitionLottieArea
        {
            get => _transitionLottieArea;
            set
            {
                // Null and empty both hide the view and skip loading. Any animation loaded earlier
                // stays loaded but is not shown.
                _transitionLottieArea = value;
                _animationView.IsVisible = !string.IsNullOrEmpty(value);
                if (!string.IsNullOrEmpty(value))
                    _animationView.LoadAnimationByName(value);
            }
        }

        /// <summary>
        /// Example: IsBusy false and IsReachable false disable the button and hide the spinner.
        /// IsBusy true disables the button and shows the spinner, whatever IsReachable is.
        /// </summary>
        void UpdateState()
        {
            _activityIndicator.IsVisible = IsBusy;
            _primaryButton.IsEnabled = !IsBusy && IsReachable;
        }
    }
}
