/*
 * Builds a ContentView holding a CheckBox and a Label side by side and hands it to the IconElement
 * base through Initialise whenever Element is read. The bindable Checked and Title properties push
 * their values into the stored _checkBox and _placeholderLabel through static change callbacks.
 * The checkbox's CheckedChanged handler writes back into Checked, so the two stay linked in both
 * directions. The fields are assigned only while Element builds its children, so Element must be
 * read before Checked or Title change.
 */
using System.Runtime.CompilerServices;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZendaLio.Forms.Views
{
    [Preserve(AllMembers = true)]
    public class IconCheckbox : IconElement<ContentView>
    {
        /// <summary>
        /// The value type is nullable, but the checkbox itself only shows ticked or unticked.
        /// </summary>
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create
        (
            "Checked",
            typeof(bool?),
            typeof(IconCheckbox),
            false,
            BindingMode.TwoWay,
            propertyChanged: OnCheckedPropertyChanged
        );

        public static readonly BindableProperty TitleProperty = BindableProperty.Create
        (
            "Title",
            typeof(string),
            typeof(IconCheckbox),
            null,
            BindingMode.TwoWay,
            propertyChanged: OnTitlePropertyChanged
        );

        private CheckBox _checkBox;
        private Label _placeholderLabel;


        /// <summary>
        /// Setting this raises OnCheckedPropertyChanged, which copies the value onto the inner
        /// CheckBox.
        /// </summary>
        public bool? Checked
        {
            get => (bool?) GetValue(CheckedProperty);
            set => SetValue(CheckedProperty, value);
        }
        
        public string Title
        {
            get => GetValue(TitleProperty)?.ToString();
            set => SetValue(TitleProperty, value);
        }
        
        protected override ContentView Element
        {
            get
            {
                return Initialise
                (
                    new ContentView
                    {
                        Content = new StackLayout
                        {
                            Spacing = 0,
                            Orientation = StackOrientation.Horizontal,

                            Margin = new Thickness(0, 0, 0, 8),
                            Children =
                            {
                                CheckBox,
                                PlaceholderLabel
                            }
                        }
                    }
                );
            }
        }

        /// <summary>
        /// Each read makes a new CheckBox and reassigns _checkBox, so the field always points at
        /// the most recently built one.
        /// </summary>
        private CheckBox CheckBox
            => new CheckBox
               {
                   VerticalOptions = LayoutOptions.Start,
                   Margin = FluentLayoutHelpers.OnPlatform
                   (
                       new Thickness(0, 0, 0, 0),
                       new Thickness(0, -8, -10, 0)
                   )
               }
               .Assign(out _checkBox)
               .SetDynamicResourceFluent(CheckBox.ColorProperty, "MetaTextColor")
               .Invoke(c => { c.CheckedChanged += (_, args) => { Checked = args.Value; }; });

        private Label PlaceholderLabel
            => new Label
               {
                   Padding = new Thickness(0, 4, 0, 0)
               }
               .Assign(out _placeholderLabel);


        private static void OnCheckedPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A null or non-bool newValue falls back to false, so Checked = null shows an unticked
            // box.
            if (bindable is IconCheckbox c)
                c._checkBox.IsChecked = newValue as bool? ?? default;
        }

        private static void OnTitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A null title gives the label null text rather than the string "null".
            if (bindable is IconCheckbox c)
                c._placeholderLabel.Text = newValue?.ToString();
        }
    }
}
