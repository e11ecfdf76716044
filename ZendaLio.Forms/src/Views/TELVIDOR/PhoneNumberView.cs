/*
 * Builds a registration section that asks for a mobile number and sends a one-time password to it.
 * Build creates the layout tree once, in the constructor, and keeps references to the entry and
 * send button in fields. When the binding context arrives, OnBindingContextChanged wires the
 * button to the view model's command and adds a keyboard Done action that runs the same command.
 * The entry's text, error, country code and enabled state are bound by property name to whatever
 * view model is the binding context.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.TELVIDOR;
using Xamarin.Forms;
using Xamarin.Forms.Markup;
using Xamarin.Forms.Markup.Default;
using ZendaLio.Forms.ValueConverters;
using Xamarin.Essentials;
using ZendaLio.Forms.Effects;


namespace ZendaLio.Forms.Views.TELVIDOR
{
    public class PhoneNumberView: SectionView
    {
        public PhoneNumberView()
        {
            Build();
        }

       
        public IEnumerable<CountryCode> CountryCodes;

		private CountryCodeIconEntry _phoneNumberEntry;

		private RelativeLayout _relativeLayout;

		private Button _sendButton;

		/// <summary>
		/// Uses an `as` cast, so a binding context of any other type gives null here.
		/// </summary>
		private PhoneNumberViewModel ViewModel => BindingContext as PhoneNumberViewModel;

		private void Build()
		{
			var relativeLayout = new RelativeLayout()
			  {
				  HorizontalOptions = LayoutOptions.Fill,
				  VerticalOptions = LayoutOptions.Start,
			  };
			// Fields and the root layout are assigned here; ContentLayout reads _relativeLayout,
			// so it is read once that is set, and the form fills the layout.
			Content = relativeLayout.Assign(out _relativeLayout);
			// Places the form at the origin and sizes it to the layout's full width and height, so
			// it fills the section.
			_relativeLayout.Children.Add(ContentLayout, Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent(parent => parent.Width), Constraint.RelativeToParent(parent => parent.Height));
		}

		/// <summary>
		/// Each read builds a new tree and reassigns _phoneNumberEntry and _sendButton, so the
		/// property must be read only once, as Build does.
		/// </summary>
		private StackLayout ContentLayout => new StackLayout
		{
			Children =
				{
					new ScrollView
					{
						// Margin is 40 left and right, 30 top and 0 bottom. The outer
						// StackLayout's trailing ContentView has FillAndExpand and takes up the
						// leftover height below the scrolling form.
						Content = new StackLayout
						{
							Margin = new Thickness(40,30,40,0),
							Spacing = 8,
							Children =
							{
								new Label
								{
									FontSize = Styles.HeadingFontSize,
									HorizontalOptions = LayoutOptions.CenterAndExpand,
									Text = "Enter Your Phone Number",
								}.SetDynamicResourceFluent(Label.TextColorProperty, "BarTextColor"),
								new Label
								{
									
									HorizontalOptions = LayoutOptions.CenterAndExpand,
									HorizontalTextAlignment = TextAlignment.Center,
									Text = "We need your mobile phone number to send you a one-time password text to allow you to complete registration.",
								}.SetDynamicResourceFluent(Label.TextColorProperty, "BarTextColor"),
								new Label
								{
									Style = Styles.MetaTextLabel,
									HorizontalOptions = LayoutOptions.CenterAndExpand,
									HorizontalTextAlignment = TextAlignment.Center,
									Text = "Your phone number is stored only for system use to send you a reset link if you ever forget your password",
								}.SetDynamicResourceFluent(Label.TextColorProperty, "BarTextColor"),
								new CountryCodeIconEntry
								{
									Placeholder = "07400 123456",
									IconSource = "employee_id.png",
									LabelText = "Mobile Number",
									ContainerLayout = _relativeLayout,
								}.Assign(out _phoneNumberEntry)
								 .Bind(IconEntry.TextProperty, "PhoneNumber")
								 .Bind(IconEntry.ErrorProperty, "Error")
								 .Bind(CountryCodeIconEntry.CountryCodeProperty, "CountryCode")
								 .Bind(VisualElement.IsEnabledProperty, "IsBusy", converter: FuncValueConverters.BooleanNegation),

								new Button
								{
									Text = "Send One-Time Password",
									Style  = Styles.RoundedButton,
								}.Assign(out _sendButton)
								 .SetDynamicResourceFluent(Button.BackgroundColorProperty,"ButtonBackgroundColor")
								 .SetDynamicResourceFluent(Button.TextColorProperty,"ButtonTextColor")
							},
						},
					},
				   new ContentView { VerticalOptions = LayoutOptions.FillAndExpand }
				},
		};

		protected override void OnBindingContextChanged()
		{
			// The button's enabled state follows this command's CanExecute result.
			_sendButton.Command = ViewModel.SendOneTimePasswordCommand;

			//keyboard effect
			var EntryKeyboardEffect = new EntryKeyboardEffect() { Action = EntryKeyboardAction.Done };
			// Pressing Done on the keyboard goes through PhoneNumberInputCompleted, which applies
			// the same CanExecute check the button does.
			EntryKeyboardEffect.Completed += PhoneNumberInputCompleted;
			_phoneNumberEntry.Effects.Add(EntryKeyboardEffect);

			// The theme is worked out from the background colour at the time the binding context
			// changes. A later change to BackgroundColor does not update it.
			_phoneNumberEntry.Theme = (ViewTheme)new BackgroundColorToViewThemeConverter().Convert(BackgroundColor, null, null, null);

			base.OnBindingContextChanged();
		}

		public void FocusPhoneNumberEntry() => _phoneNumberEntry.FocusEntry();

		/// <summary>
		/// Moves focus to the number entry whenever this section is switched to.
		/// </summary>
		public override void SwitchedTo() => _phoneNumberEntry.FocusEntry();

		private void PhoneNumberInputCompleted(object sender, EventArgs e)
		{
			// The empty EventArgs is passed as the command parameter to both CanExecute and
			// Execute, so a command that checks its parameter sees the same value either way.
			if (_sendButton.Command.CanExecute(EventArgs.Empty))
			{
				_sendButton.Command.Execute(EventArgs.Empty);
			}
		}
	}
}
