/*
 * Shows the confirmation that a password reset text was sent, together with a button back to
 * login. Build runs first, in the parameterless constructor, so that the label and button fields
 * exist before a binding context is set. OnBindingContextChanged then takes the page colours from
 * the view model's hex BackgroundColor and wires the button to its command. It also rewrites the
 * description label whenever the view model's FullPhoneNumber changes.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using ZendaLio.Portable.ViewModels.TELVIDOR;
using Xamarin.Forms;
using Xamarin.Forms.Markup;
using Xamarin.Forms.Markup.Default;
using ZendaLio.Forms.ValueConverters;
using Xamarin.Essentials;
namespace ZendaLio.Forms.Views.TELVIDOR
{
    public class TELVIDORForgotPasswordConfirmationPage: ChangeWorkspacePage
    {
        public TELVIDORForgotPasswordConfirmationPage()
        {
            Build();
        }

        /// <summary>
        /// The route hands on the number the text message went to; the page's view model is made
        /// with it.
        /// </summary>
        public TELVIDORForgotPasswordConfirmationPage(IServiceProvider serviceProvider, string fullPhoneNumber) : this()
        {
            // Runs after this(), so OnBindingContextChanged finds the fields already assigned.
            // ActivatorUtilities supplies fullPhoneNumber directly and resolves the view model's
            // other constructor arguments from serviceProvider.
            BindingContext = ActivatorUtilities.CreateInstance<TELVIDORForgotPasswordConfirmationViewModel>(serviceProvider, fullPhoneNumber);
        }

        
		private Label _descriptionLabel;

		private Button _backToLoginButton;

		/// <summary>
		/// A direct cast, so a binding context of another type throws InvalidCastException.
		/// </summary>
		private TELVIDORForgotPasswordConfirmationViewModel ViewModel => (TELVIDORForgotPasswordConfirmationViewModel)BindingContext;

		private void Build()
		{
			Content = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Center,
				Spacing = 20,
				WidthRequest = 400,
				Children =
				{
					new TabImageView
					{
						// Thickness(0, 20) means 20 at top and bottom, while Android gets 10 on
						// top and 20 below.
						Margin = DeviceInfo.Platform == DevicePlatform.Android ? new Thickness(0, 10, 0, 20): new Thickness(0, 20),
						Style = Styles.OrgLogoStyle
					}.Bind(Image.SourceProperty, "Logo"),
					new Label
					{
						Text = "Password Reset Link Sent",
						FontSize = Styles.HeadingFontSize,
						HorizontalTextAlignment = TextAlignment.Center,
					}.Bind(Label.TextColorProperty, "BackgroundColor", converter:FuncValueConverters.BackgroundColorHexToTextColorConverter),

					new Label
					{
						HorizontalTextAlignment = TextAlignment.Center,
						FontSize =15,
						FormattedText = new FormattedString
						{
							Spans =
							{
								
									new Span { Text = "We have sent a text message containing a link to reset your password to to" },
									new Span { Text = " +447700900123" , FontAttributes = FontAttributes.Bold , FontFamily = Styles.Lato,FontSize=15},
							},
						},
						HorizontalOptions = LayoutOptions.CenterAndExpand,
					}.Assign(out _descriptionLabel)
					 .Bind(Label.TextColorProperty, "BackgroundColor", converter:FuncValueConverters.BackgroundColorHexToTextColorConverter),
					
					new Button
					{
						Text = "Back to Login",
						Style = Styles.BorderlessButton
					}.Assign(out _backToLoginButton)
					 .Bind(Button.TextColorProperty, "BackgroundColor", converter:FuncValueConverters.BackgroundColorHexToTextColorConverter),
				},
			};
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			// ViewModel.BackgroundColor is a hex string, which is parsed for the page colour but
			// passed as it is to TitleBarColor.
			BackgroundColor = Color.FromHex(ViewModel.BackgroundColor);
			TitleBarColor = ViewModel.BackgroundColor;

			_backToLoginButton.Command = ViewModel.NavigateToLoginCommand;

			// Other property changes are ignored. Only FullPhoneNumber triggers a rebuild of the
			// description.
			ViewModel.PropertyChanged += (sender, e) =>
			{
				if (e.PropertyName == nameof(ViewModel.FullPhoneNumber))
				{
					UpdateDescription();
				}
			};
			// Runs right away so the spans set in Build are replaced by the current number without
			// waiting for a change notification.
			UpdateDescription();
		}

		private void UpdateDescription()
		{
			// Builds a new FormattedString rather than editing spans. The "+" is its own bold span
			// ahead of the number, so a FullPhoneNumber of 441234 displays as +441234.
			_descriptionLabel.FormattedText = new FormattedString
			{
				Spans =
				{
						new Span { Text = $"You will soon receive a text message with instructions on resetting your password at" },
						new Span { Text = " +" , FontFamily="Lato" , FontAttributes = FontAttributes.Bold , FontSize=15},
						new Span { Text = $"{ViewModel.FullPhoneNumber}" , FontFamily="Lato" , FontAttributes = FontAttributes.Bold , FontSize=15},
				},
			};
		}
	}
}
