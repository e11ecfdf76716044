/*
 * Shows one country row as a single label. An optional flag emoji and the country name appear in
 * the primary color, followed by "+" and the phone code in the secondary color. Name, PhoneCode
 * and Flag are bindable properties. The span texts are composed in OnBindingContextChanged from
 * their current values, using an emoji service that is resolved lazily.
 */
using ZendaLio.Forms.Views;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

using System;
using ZendaLio.Forms.ValueConverters;
using Xamarin.Forms.Markup;

namespace ZendaLio.Forms.Views.TELVIDOR
{
    public class CountryCodeCell : ViewCell
    {
        /// <summary>
        /// Resolved on first use and then shared by all cells, so DependencyService is asked for
        /// the emoji service only once.
        /// </summary>
        static Lazy<IEmojiService> EmojiServiceFactory = new Lazy<IEmojiService>(() => DependencyService.Get<IEmojiService>());

        public static readonly BindableProperty NameProperty =
            BindableProperty.Create(nameof(Name), typeof(string), typeof(CountryCodeCell), "Name");

        public static readonly BindableProperty PhoneCodeProperty =
            BindableProperty.Create(nameof(PhoneCode), typeof(string), typeof(CountryCodeCell), "asdf");

        public static readonly BindableProperty FlagProperty =
            BindableProperty.Create(nameof(Flag), typeof(string), typeof(CountryCodeCell), "Flag");

        Span _phoneCodeSpan;
        Span _countryFlagSpan;

        public string Name
        {
            get => (string)GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }

        public string PhoneCode
        {
            get { return (string)GetValue(PhoneCodeProperty); }
            set { SetValue(PhoneCodeProperty, value); }
        }

        public string Flag
        {
            get { return (string)GetValue(FlagProperty); }
            set { SetValue(FlagProperty, value); }
        }

        public CountryCodeCell()
        {
            Build();
        }

        private void Build()
        {
            // MiddleTruncation together with MaxLines 1 keeps each row on one line and trims the
            // middle of long text.
            View = new Label
            {
                Margin = new Thickness(20, 5),
                FontSize = 15,
                LineBreakMode = LineBreakMode.MiddleTruncation,
                MaxLines = 1,
                VerticalTextAlignment = TextAlignment.Center,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span()
                            .Assign(out _countryFlagSpan)
                            .SetDynamicResourceFluent(Label.TextColorProperty, nameof(Styles.PrimaryBodyColor)),
                        new Span()
                            .Assign(out _phoneCodeSpan)
                            .SetDynamicResourceFluent(Label.TextColorProperty, nameof(Styles.SecondaryBodyColor))
                    }
                }
            };
        }

        protected override void OnBindingContextChanged()
        {
            // The base call runs first so the bound Name, PhoneCode and Flag values reflect the
            // new context before they are read.
            base.OnBindingContextChanged();

            var emojiCode = EmojiServiceFactory.Value.GetEmoji(Flag);
            // A space is added only when an emoji came back, so a Flag with no emoji leaves just
            // the name, with no leading space.
            if (!string.IsNullOrEmpty(emojiCode))
                emojiCode += " ";

            _countryFlagSpan.Text = emojiCode + Name;
            // Produces " +44" for PhoneCode "44"; a null code gives just " +".
            _phoneCodeSpan.Text = " +" + PhoneCode;
        }
    }
}
