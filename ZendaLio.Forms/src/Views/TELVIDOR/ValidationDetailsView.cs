/*
 * A registration form section that shows an identification entry, a list of verification entries
 * mirrored from the view model's AuthenticationFields collection, a terms switch, a register
 * button and a login link. The constructor runs Build, and each builder property creates a new
 * control and stores it in a field through Assign. OnBindingContextChanged then wires commands,
 * effects and collection events onto those stored controls, reading ViewModel without a null
 * check, so the binding context is expected to be a ValidationDetailsViewModel. Collection changes
 * are handled on the main thread, adding one IconEntry per field and chaining keyboard Next and
 * Complete between the entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Rg.Plugins.Popup.Extensions;
using ZendaLio.Forms.Effects;
using ZendaLio.Forms.Extensions;
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.TELVIDOR;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Markup;

namespace ZendaLio.Forms.Views.TELVIDOR
{
	
	public class ValidationDetailsView : SectionView
	{
		public ValidationDetailsView()
		{
			Build();
		}

		/// <summary>
		/// Maps each view-model field to the entry built for it, so that a field reported in
		/// OldItems can find its entry in the layout; adding the same field again overwrites the
		/// mapping.
		/// </summary>
		Dictionary<ValidationDetailsViewModel.TELVIDORField, IconEntry> fieldEntries = new Dictionary<ValidationDetailsViewModel.TELVIDORField, IconEntry>();
		TapGestureRecognizer _tappedTermsAndConditions, _tappedLogin;
		StackLayout _authenticationFieldsLayout;
		IconEntry _identifcationField;
		Button _registerButton;
		Switch _agreeSwitch;
		
		public ValidationDetailsViewModel ViewModel => BindingContext as ValidationDetailsViewModel;

		/// <summary>
		/// The cast holds because SetupAuthenticationFields only ever adds IconEntry children;
		/// keyboard Next uses this order to turn a collection index into an entry.
		/// </summary>
		private IEnumerable<IconEntry> AuthenticationFields => _authenticationFieldsLayout.Children.Cast<IconEntry>();
		
		void Build()
		{
			
			// Each builder property creates a new control on every read and repoints its field, so
			// Build reads each one exactly once and the fields refer to the controls actually
			// shown.
			Content = new StackLayout
			{
				Children = {
					
					new ScrollView()
					{
						Content = new StackLayout()
						{
							Children =
							{
								IdentifcationField,
								
								AuthenticationFieldsLayout,
								
								TermsAgreementSwitch,
								
								RegisterButton,
								
								LoginRedirectLabel

							}
						}
					}
				}
			};
		}
		
		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			
			// This single effect instance serves the identification field; its Completed handler,
			// hooked below, moves focus to the first verification entry.
			var entryKeyboardCompleteNextEffect = new EntryKeyboardEffect()
			{
				Action = EntryKeyboardAction.Next
			};
			
			_identifcationField.BindingContext = ViewModel;
			_identifcationField.EntryEffects.Add(entryKeyboardCompleteNextEffect);
			_identifcationField.LabelText = ViewModel.IdentificationLabel;
			_identifcationField.Placeholder = ViewModel.IdentificationPlaceholder;
			// The theme is computed from BackgroundColor as it is at this moment, so a later
			// background change does not update it.
			_identifcationField.Theme = (ViewTheme) new BackgroundColorToViewThemeConverter().Convert(BackgroundColor, null, null, null);
			
			_registerButton.Command = ViewModel.ValidateDetailsCommand;
			
			_agreeSwitch.Effects.Add(new SwitchColorEffect()
			{
				CheckedColor = Styles.AcceptColor,
				UncheckedColor = Styles.BarBackgroundColor.IsLight() ? Styles.SoftGreyLight : Color.LightGray
			});
			
			_tappedTermsAndConditions.Command = ViewModel.OpenTermsAndConditionsCommand;
			_tappedLogin.Command = ViewModel.NavigateToLoginCommand;

			// A null args value tells SetupAuthenticationFields to rebuild the layout from the
			// whole collection; fields added later arrive through CollectionChanged.
			if (ViewModel.AuthenticationFields.Any())
			{
				SetupAuthenticationFields();
			}

			// Next on the identification field jumps to the first verification field, if there
			// is one.
			entryKeyboardCompleteNextEffect.Completed += GoToFirstAuthenticationField;
			ViewModel.AuthenticationFields.CollectionChanged += (s, e) =>
			{
				SetupAuthenticationFields(e);
			};
			ViewModel.PropertyChanged += ViewModelPropertyChanged;
		}
		
		void GoToFirstAuthenticationField(object sender, EventArgs args)
		{
			//focus first field
			AuthenticationFields.FirstOrDefault()?.FocusEntry();
		}
		
		void SetupAuthenticationFields(NotifyCollectionChangedEventArgs args = null)
		{
			// Layout children are changed only on the UI thread, whatever thread raised the
			// change, and queued updates run in the order they were posted.
			Device.BeginInvokeOnMainThread(() =>
			{
				// Move events carry no NewItems, so items is null and no entries are
				// added for them.
				var items = args?.NewItems;
				// Without change args, the layout is cleared first so the full collection is not
				// appended to entries that already exist.
				if (args == null)
				{
					items = ViewModel.AuthenticationFields;
					_authenticationFieldsLayout.Children.Clear();
				}
				// A Reset (the collection cleared) removes every entry; the fields added after it
				// come with their own Add events, queued behind this one.
				else if (args.Action == NotifyCollectionChangedAction.Reset)
				{
					_authenticationFieldsLayout.Children.Clear();
				}

				if (items != null)
				{
					foreach(ValidationDetailsViewModel.TELVIDORField field in items)
					{
						var entryField = new IconEntry()
						{
							Margin = new Thickness(40, 0, 40, 8),
							BindingContext = field,
							IconSource = "authentication.png",
						}
						.Bind(IconEntry.LabelTextProperty, nameof(ValidationDetailsViewModel.TELVIDORField.Label))
						.Bind(IconEntry.PlaceholderProperty, nameof(ValidationDetailsViewModel.TELVIDORField.Placeholder))
						.Bind(IconEntry.TextProperty, nameof(ValidationDetailsViewModel.TELVIDORField.Text), mode: BindingMode.TwoWay)
						.Bind(IconEntry.ErrorProperty, nameof(ValidationDetailsViewModel.TELVIDORField.Error));

						entryField.Theme = (ViewTheme) new BackgroundColorToViewThemeConverter().Convert(BackgroundColor, null, null, null);
						
						
						entryField.Keyboard = Keyboard.Plain;
						//determine action for the entry completed (next/complete)
						var isLast = ViewModel.AuthenticationFields.Last() == field;
						var entryKeyboardCompleteEffect = new EntryKeyboardEffect()
						{
							Action = isLast ? EntryKeyboardAction.Complete : EntryKeyboardAction.Next
						};
						entryKeyboardCompleteEffect.Completed += (s, e) =>
						{
							// complete enbabled if last
							if (isLast)
							{
								// On the last entry, Complete submits the form when the command
								// allows it; otherwise the entry just loses focus.
								if (ViewModel.ValidateDetailsCommand.CanExecute(EventArgs.Empty))
								{
									ViewModel.ValidateDetailsCommand.Execute(EventArgs.Empty);
								}
								else
								{
									((View) s).Unfocus();
								}

								return;	
							}

							// The index is looked up when the key is pressed, not at creation; for
							// field B at index 1, focus moves to the third entry in the layout.
							var index = ViewModel.AuthenticationFields.IndexOf(field);
							
							AuthenticationFields.ElementAt(index + 1).FocusEntry();
						};
						entryField.EntryEffects.Add(entryKeyboardCompleteEffect);

						fieldEntries[field] = entryField;
						
						_authenticationFieldsLayout.Children.Add(entryField);
					}
				}

				// An entry is removed only if its field is no longer in the collection, so a field
				// that is still present keeps its entry.
				if (args?.OldItems != null)
				{
					foreach (ValidationDetailsViewModel.TELVIDORField field in args.OldItems)
					{
						if (!ViewModel.AuthenticationFields.Contains(field))
						{
							if (fieldEntries.ContainsKey(field))
							{
								_authenticationFieldsLayout.Children.Remove(fieldEntries[field]);	
							}
						}
					}
				}
			});
		}

		/// <summary>
		/// Only the verification entries are toggled here; the identification field follows IsBusy
		/// through its own negated binding.
		/// </summary>
		void ViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			if (args.PropertyName == nameof(ViewModel.IsBusy))
			{
				foreach (var field in AuthenticationFields)
				{
					field.IsEnabled = !ViewModel.IsBusy;
				}
			}
		}

		/// <summary>
		/// Showing this section puts the cursor in the identification field.
		/// </summary>
		public override void SwitchedTo()
		{
			_identifcationField.FocusEntry();
		}

		/// <summary>
		/// Its Theme comes first from the "OrgFormTheme" dynamic resource and is then overwritten
		/// in OnBindingContextChanged; the binding source is the view's own binding context.
		/// </summary>
		IconEntry IdentifcationField => new IconEntry()
			{
				Margin = new Thickness(40, 8, 40, 8),
				IconSource = "employee_id.png",
				Keyboard = Keyboard.Plain,
			}
			.Assign(out _identifcationField)
			.SetDynamicResourceFluent(IconEntry.ThemeProperty, "OrgFormTheme")
			.Bind(IconEntry.TextProperty, nameof(ViewModel.IdentificationValue))
			.Bind(IconEntry.IsEnabledProperty, nameof(ViewModel.IsBusy), converter: FuncValueConverters.BooleanNegation)
			.Bind(IconEntry.ErrorProperty, nameof(ViewModel.IdentificationError));

		/// <summary>
		/// The spacing between verification entries is 10 on Android and 20 on every other
		/// platform.
		/// </summary>
		StackLayout AuthenticationFieldsLayout => new StackLayout()
			{
				Spacing = Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android ? 10 : 20
			}
			.Assign(out _authenticationFieldsLayout);
		
		/// <summary>
		/// The tap recognizer on the "Terms of Use" span is stored so that OnBindingContextChanged
		/// can attach OpenTermsAndConditionsCommand to it; the switch binds directly to
		/// AgreedToTermsAndConditions.
		/// </summary>
		StackLayout TermsAgreementSwitch => new StackLayout
	    {
		    Margin = new Thickness(40, 8, 40, 10),
		    Orientation = StackOrientation.Horizontal,
		    Children =
		    {
			    new Switch(){VerticalOptions = LayoutOptions.Center}
				    .Assign(out _agreeSwitch)
				    .Bind(Switch.IsToggledProperty, nameof(ViewModel.AgreedToTermsAndConditions)),
			    
			    
			    new Label()
			    {
				    VerticalTextAlignment = TextAlignment.Center,
				    FormattedText = new FormattedString()
				    {
					    Spans =
					    {
						    new Span()
						    {
							    FontFamily = Styles.Lato,
							    FontSize = 15,
							    Text = "I agree to the "

						    },
						    new Span()
						    {
							    FontFamily = Styles.LatoBold,
							    FontSize = 15,
							    Text = "Terms of Use"
						    }.TapGesture(g => g.Assign(out _tappedTermsAndConditions))
					    }
				    }
			    }
				    .SetDynamicResourceFluent(Label.TextColorProperty, nameof(Styles.BarTextColor))
		    }
	    };

	    /// <summary>
	    /// The button's command is attached later, in OnBindingContextChanged, to
	    /// ValidateDetailsCommand, the same command the last verification entry runs on Complete.
	    /// </summary>
	    Button RegisterButton => new Button()
			{
				Margin = new Thickness(40, 8),
				Text = "Register Account",
				HeightRequest = 60,
				Style = Styles.RoundedButton
			}
			.Assign(out _registerButton)
			.SetDynamicResourceFluent(BackgroundColorProperty, "ButtonBackgroundColor")
			.SetDynamicResourceFluent(Button.TextColorProperty, "ButtonTextColor");

    
	    /// <summary>
	    /// Only the "Login" span is tappable; its recognizer receives NavigateToLoginCommand once
	    /// the binding context is set.
	    /// </summary>
	    StackLayout LoginRedirectLabel => new StackLayout
	    {
		    HorizontalOptions = LayoutOptions.Center,
		    Orientation = StackOrientation.Horizontal,
		    Children =
		    {
			    new Label()
			    {
				    VerticalTextAlignment = TextAlignment.Center,
				    FormattedText = new FormattedString()
				    {
					    Spans =
					    {
						    new Span()
						    {
							    FontFamily = Styles.Lato,
							    FontSize = 16,
							    Text = "Have an account? "
						    },
						    new Span()
						    {
							    FontFamily = Styles.LatoBold,
							    FontSize = 16,
							    Text = "Login"
						    }.TapGesture(g => g.Assign(out _tappedLogin))
					    }
				    }
			    }
				    .SetDynamicResourceFluent(Label.TextColorProperty, nameof(Styles.BarTextColor))
		    }
	    };
	}
}
