/*
 * Entry with an icon that puts a tappable "+code" label before its text field. CountryCode is a
 * two-way bindable property, and setting it, whether by binding or by a pick from the list,
 * refreshes the label. The country list is built on the first tap, added over the whole
 * ContainerLayout and after that only shown and hidden. Its country data comes from the shared
 * service container.
 */
using System.Collections.Generic;
using Nager.Country;
using Nager.Country.Translation;
using ZendaLio.Forms.Views.TELVIDOR;
using ZendaLio.Portable;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Phone number field that shows the chosen country's dialling code before the number. Tapping
    /// the code lists the countries over ContainerLayout, the page layout the field sits in; the
    /// one picked becomes CountryCode.
    /// </summary>
    public class CountryCodeIconEntry : IconEntry
    {
        /// <summary>
        /// The callback gets the new value; a value that is not a CountryCode, such as null, leaves
        /// the label showing "+" alone.
        /// </summary>
        public static readonly BindableProperty CountryCodeProperty = BindableProperty.Create(nameof(CountryCode), typeof(CountryCode), typeof(CountryCodeIconEntry), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((CountryCodeIconEntry)b).ShowCountryCode(n as CountryCode));

        readonly Label _countryCodeLabel;
        ListView _countryList;

        public CountryCodeIconEntry()
        {
            _countryCodeLabel = new Label
            {
                FontFamily = Styles.Lato,
                VerticalTextAlignment = TextAlignment.Center,
                Text = "+"
            };
            // The text colour follows the PrimaryBodyColor resource dynamically, so a change of
            // that resource reaches the label.
            _countryCodeLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryBodyColor");
            _countryCodeLabel.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Xamarin.Forms.Command(ToggleCountryList) });
            // Inserting at the field's current index places the label just before the field in the
            // row.
            ElementRow.Children.Insert(ElementRow.Children.IndexOf(FieldElement), _countryCodeLabel);
        }

        public CountryCode CountryCode
        {
            get => (CountryCode)GetValue(CountryCodeProperty);
            set => SetValue(CountryCodeProperty, value);
        }

        public RelativeLayout ContainerLayout { get; set; }

        void ShowCountryCode(CountryCode countryCode)
        {
            // For example, a PhoneCode of 44 shows "+44", and a null country shows just "+".
            _countryCodeLabel.Text = "+" + countryCode?.PhoneCode;
        }

        /// <summary>
        /// Shows the country list over the whole container layout, or hides it again. Without a
        /// container layout or a country provider there is nothing to show.
        /// </summary>
        void ToggleCountryList()
        {
            // ContainerLayout has to be set before the first tap; until then, tapping does
            // nothing.
            if (ContainerLayout == null)
                return;

            if (_countryList != null)
            {
                _countryList.IsVisible = !_countryList.IsVisible;
                return;
            }

            var countryCodes = CountryCodes();
            // No list is stored when there is no provider, so a later tap tries to build it again.
            if (countryCodes == null)
                return;

            _countryList = new ListView
            {
                ItemsSource = countryCodes,
                ItemTemplate = new DataTemplate(() =>
                {
                    var cell = new CountryCodeCell();
                    cell.SetBinding(CountryCodeCell.NameProperty, nameof(Portable.Models.CountryCode.Name));
                    cell.SetBinding(CountryCodeCell.PhoneCodeProperty, nameof(Portable.Models.CountryCode.PhoneCode));
                    cell.SetBinding(CountryCodeCell.FlagProperty, nameof(Portable.Models.CountryCode.Flag));
                    return cell;
                })
            };
            _countryList.SetDynamicResource(BackgroundColorProperty, "TextBackgroundColor");
            // Any pick sets CountryCode, which updates the label through the property callback,
            // and then hides the list; the list stays in the layout for the next toggle.
            _countryList.ItemSelected += (s, e) =>
            {
                if (e.SelectedItem is CountryCode countryCode)
                    CountryCode = countryCode;
                _countryList.IsVisible = false;
            };

            // The constraints pin the list to the top-left corner and give it the parent's full
            // width and height.
            ContainerLayout.Children.Add(_countryList,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => parent.Width),
                Constraint.RelativeToParent(parent => parent.Height));
        }

        static IList<CountryCode> CountryCodes()
        {
            var container = (IContainer)Container.Instance;
            var countryProvider = container?.Retrieve<ICountryProvider>();
            if (countryProvider == null)
                return null;

            // A new CountryCodeIconEntryViewModel builds the list from the localiser, the country
            // provider and the translation provider, and only its CountryCodes are kept.
            return new CountryCodeIconEntryViewModel(container.Retrieve<ILocalise>(), countryProvider, container.Retrieve<ITranslationProvider>()).CountryCodes;
        }
    }
}
