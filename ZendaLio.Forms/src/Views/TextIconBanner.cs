/*
 * A horizontally centred banner showing a label followed by a small icon on a themed background.
 * Text and IconSource are bindable properties whose change callbacks copy each new value straight
 * into the label and image created by Build. The constructor runs Build first, so those views
 * exist before any value can arrive. Loaded is a flag that stays false until SetLoaded is called,
 * which also raises a change notification for it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Markup;

namespace ZendaLio.Forms.Views
{
    public class TextIconBanner : ContentView, ILoadable
    {
        public TextIconBanner()
        {
            Build();
        }

        /// <summary>
        /// Defaults to null, and the callback runs only on changes, so the label starts empty until
        /// a value is set.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
          propertyName: "Text",
          returnType: typeof(string),
          declaringType: typeof(TextIconBanner),
          defaultValue: default(string),
          defaultBindingMode: BindingMode.OneWay,
          validateValue: null,
          propertyChanged: OnTextPropertyChanged
        );

        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(
          propertyName: "IconSource",
          returnType: typeof(string),
          declaringType: typeof(TextIconBanner),
          defaultValue: default(string),
          defaultBindingMode: BindingMode.OneWay,
          validateValue: null,
          propertyChanged: OnIconSourcePropertyChanged
        );

        /// <summary>
        /// Set to true only by SetLoaded; nothing here resets it.
        /// </summary>
        bool _loaded;
        
        /// <summary>
        /// Assigned by the BannerText and BannerIcon getters during Build; the static property
        /// callbacks write through these fields.
        /// </summary>
        Label TextLabelView;
        Image IconImageView;

        /// <summary>
        /// Gets or Sets the Text of the banner
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Gets or Sets the icon source of the banner
        /// </summary>
        public string IconSource
        {
            get => (string)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public bool Loaded => _loaded;

        void Build()
        {
            Content = new ContentView()
            {
                Padding = 8,
                Content = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Center,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 6,
                    Children =
                    {
                        BannerText,
                        BannerIcon
                    }
                }
            }.SetDynamicResourceFluent(Xamarin.Forms.VisualElement.BackgroundColorProperty, "SoftBackgroundColor");
        }

        Label BannerText => new Label()
        {
            Style = Styles.LatoLabel,
            FontSize = 15,
            VerticalOptions = LayoutOptions.Center,
        }.SetDynamicResourceFluent(Xamarin.Forms.Label.TextColorProperty, "SecondaryBodyColor")
         .Assign(out TextLabelView);

        Image BannerIcon => new Image
        {
            Margin = new Thickness
            {
                Bottom = -2
            },
            HeightRequest = 15,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.CenterAndExpand,
        }.Assign(out IconImageView);

        static void OnTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var instance = (TextIconBanner)bindable;
            // A value that is not a string becomes null, which clears the label.
            instance.TextLabelView.Text = newValue as string;
        }

        static void OnIconSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var instance = (TextIconBanner)bindable;
            // The string converts implicitly to an ImageSource; a non-string value becomes null
            // and clears the icon.
            instance.IconImageView.Source = newValue as string;
        }
        
        public void SetLoaded()
        {
            // Raising the notification lets bindings on Loaded react; calling SetLoaded again
            // raises it again even though the value is already true.
            _loaded = true;
            OnPropertyChanged(nameof(Loaded));
        }
    }
}
