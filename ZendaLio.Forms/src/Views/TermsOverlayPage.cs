/*
 * Shows the terms and conditions in a popup: a close icon, a web view with the terms rendered as
 * HTML, a fixed prompt and an accept button, stacked top to bottom. The constructor only builds
 * the visual tree. The view model's commands and button text are wired in OnAppearing, when
 * BindingContext is expected to hold a TermsViewModel. The close gesture and link-tap handler are
 * removed again in OnDisappearing, so each appearance attaches them once. Back presses are routed
 * to the dismiss command instead of closing the popup directly.
 */
using System;
using System.Globalization;
using Rg.Plugins.Popup.Pages;
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Markup;

namespace ZendaLio.Forms.Views
{
    public class TermsOverlayPage : PopupPage, IHasTitleBarColour
    {
        public TermsOverlayPage()
        {
            Build();
        }

        /// <summary>
        /// Filled by the Assign calls in the view-building properties below, so each holds whatever
        /// instance Build last put into the layout.
        /// </summary>
        ModularWebView _termsWebView;
        Image _closeImage;
        Button _acceptTAndCsButton;

        /// <summary>
        /// Null when BindingContext is unset or holds another type; OnAppearing and
        /// OnBackButtonPressed also dereference it directly, so they expect a TermsViewModel to be
        /// bound.
        /// </summary>
        TermsViewModel ViewModel => BindingContext is TermsViewModel viewModel ? viewModel : null;
        
        /// <summary>
        /// Takes the colour from the app's main page when that page implements IHasTitleBarColour,
        /// otherwise null.
        /// </summary>
        public string TitleBarColor => (Application.Current?.MainPage as IHasTitleBarColour)?.TitleBarColor;

        void Build()
        {
            var termsStack = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(22d, 25d),
                VerticalOptions = LayoutOptions.Fill,
                Children =
                {
                    CloseIcon,
                    TermsAndConditionsContent,
                    AgreementPromptLabel,
                    AcceptTAndCsButton
                }
            };

            Content = termsStack;
        }

        void TermsWebView_OnLinkTapped(object sender, string e)
        {
            ViewModel?.OpenLinkCommand?.Execute(e);
        }

        protected override void OnAppearing()
        {
            // The view model's HTML terms go through the converter with the invariant culture
            // before being loaded into the web view as an HtmlWebViewSource.
            var htmlConverter = new ModularTextToHtmlConverter();
            var content = (string)htmlConverter.Convert(ViewModel?.Terms?.HtmlTermsConditionsContent,
                                                        typeof(string),
                                                        null,
                                                        CultureInfo.InvariantCulture);
            _termsWebView.Source = new HtmlWebViewSource()
            {
                Html = content 
            };
            // Paired with the unsubscribe in OnDisappearing; without that pair, each reappearance
            // would add another handler and execute the link command once per handler.
            _termsWebView.OnLinkTapped += TermsWebView_OnLinkTapped;

            // Cleared in OnDisappearing, so repeated appearances do not stack tap recognizers on
            // the close icon.
            _closeImage.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = ViewModel.DismissTermsCommand
            });
            
            _acceptTAndCsButton.Command = ViewModel.AcceptTermsCommand;
            _acceptTAndCsButton.Text = ViewModel.Terms.ClientAgreeLinkText;
            
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            _closeImage.GestureRecognizers.Clear();
            _termsWebView.OnLinkTapped -= TermsWebView_OnLinkTapped;
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            if (ViewModel.DismissTermsCommand.CanExecute(null))
            {
                ViewModel.DismissTermsCommand.Execute(null);
            }

            // Returning true marks the back press as handled, so the popup closes only if the
            // dismiss command closes it.
            return true;
        }

        /// <summary>
        /// Each read builds a new view and rebinds the backing field, so these properties are meant
        /// to be read once, as Build does.
        /// </summary>
        Image CloseIcon => new Image
        {
            Margin = new Thickness(0d, 0d, 0d, 15d),
            HorizontalOptions = LayoutOptions.End,
            Source = "closeBlack.png"
        }.Assign(out _closeImage);

        ScrollView TermsAndConditionsContent => new ScrollView()
        {
            VerticalOptions = LayoutOptions.StartAndExpand,
            BackgroundColor = Color.Transparent,
            Content = TermsWebView,
        };
        
        ModularWebView TermsWebView => new ModularWebView()
        {
            BackgroundColor = Color.Transparent,
        }.Assign(out _termsWebView);

        Label AgreementPromptLabel => new Label()
        {
            VerticalOptions = LayoutOptions.End,
            Margin = new Thickness(0, 10, 0, 0),
            HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
            FontSize = 10,
            Text = "You must read and agree to the T&Cs above to use this product."
        }.SetDynamicResourceFluent(Xamarin.Forms.Label.TextColorProperty, "MetaTextColor");

        Button AcceptTAndCsButton => new Button()
        {
            FontSize = 13,
            FontFamily = Styles.Lato,
            VerticalOptions = LayoutOptions.End,
            Margin = new Thickness(10d, 10d, 10d, 2d)
        }.Assign(out _acceptTAndCsButton)
         .SetDynamicResourceFluent(Button.BackgroundColorProperty, "BrandedButtonColor")
         .SetDynamicResourceFluent(Button.TextColorProperty, "BarTextColor");
    }
}
