/*
 * Builds a contact profile screen in code and fills it from whatever IContactDataViewModel arrives
 * as the binding context. The constructor runs Build once, and the nested getter properties it
 * reads create every control, storing the ones that change later in fields through Assign.
 * OnBindingContextChanged then writes text, images and visibility into those stored controls
 * rather than using bindings. It also gives the call and email tap recognizers new commands built
 * by the injected factory. For an inactive contact it hides the details and buttons and shows two
 * "not available" labels instead.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Markup;
using Image = Xamarin.Forms.Image;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Holds references to the built controls so OnBindingContextChanged can update them in place,
    /// because the layout is built only once.
    /// </summary>
    public class ContactContentView : ContentView
    {
        /// <summary>
        /// The factory is stored before Build runs, though it is only used later, when a binding
        /// context arrives and the tap commands are created.
        /// </summary>
        public ContactContentView(IChangeableCommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
            Build();
        }

        /// <summary>
        /// Used on each binding context change to build the commands for the call and email taps.
        /// </summary>
        IChangeableCommandFactory _commandFactory;
        /// <summary>
        /// Captured from the call and email frames during Build; each has no Command until an
        /// active view model has been bound.
        /// </summary>
        TapGestureRecognizer _tappedCallButtonClicked;
        TapGestureRecognizer _tappedEmailButtonClicked;

        /// <summary>
        /// Containers whose visibility is switched as a whole, which hides every child in one step.
        /// </summary>
        StackLayout _contactActionButtons;
        StackLayout _contactDetails;
        StackLayout _addressInformationContainer;

        CircleImage _contactFeatureImage;
        CircleView _circleView;

        /// <summary>
        /// The call and email frames, shown or hidden on their own inside _contactActionButtons.
        /// </summary>
        Frame _emailButton;
        Frame _phoneButton;

        //Information Fields
        IconEntry _departmentField;
        /// <summary>
        /// Each entry's Text and IsVisible are set together, so a field with an empty or null value
        /// is hidden instead of showing a blank row.
        /// </summary>
        IconEntry _telephoneField;
        IconEntry _mobileField;
        IconEntry _emailField;
        IconEntry _webSiteField;
        /// <summary>
        /// Both "not found" labels start hidden and are shown only by the inactive branch of
        /// OnBindingContextChanged.
        /// </summary>
        Label _userNotFoundLabel;
        Label _userNotAvailable;
        Label _displayNameLabel;
        Label _subtitleLabel;

        //AddressFields
        Label _address1Field;
        /// <summary>
        /// Only the text of these labels is set. The whole address block is shown or hidden through
        /// _addressInformationContainer.
        /// </summary>
        Label _address2Field;
        Label _townCityField;
        Label _stateCountyField;
        Label _countryField;
        Label _postalCodeField;

        IContactDataViewModel ViewModel
        {
            // Uses an `as` cast, so any other context type, or null, gives null here instead of
            // throwing.
            get { return (BindingContext as IContactDataViewModel); }
        }

        /// <summary>
        /// Fills the prebuilt controls from the new view model, so Build must have run first or the
        /// fields are still null. If the context is null or not an IContactDataViewModel, ViewModel is
        /// null and the controls keep whatever they showed before.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (ViewModel != null)
            {
                // The active branch resets every visibility that the inactive branch may have
                // changed, so a view that first showed an inactive contact recovers fully.
                if (ViewModel.IsActive)
                {
                    _userNotAvailable.IsVisible = false;
                    _userNotFoundLabel.IsVisible = false;
                    _contactDetails.IsVisible = true;
                    _displayNameLabel.IsVisible = true;
                    _displayNameLabel.Text = ViewModel.DisplayName;
                    _subtitleLabel.Text = ViewModel.Subtitle;

                    // The converter result is kept only if it is a string, and that string is then
                    // cast through ImageSource's conversion from string.
                    _contactFeatureImage.Source = (ImageSource)(new ContactImageValueConverter().Convert(ViewModel.FeaturedImage, null, null, null) as string);

                    // The row of buttons depends on HasPhoneNumberOrEmail, while the frames inside
                    // it are switched separately. The email frame is shown only when Email is
                    // non-empty, and the call frame only when HasPhoneNumber is true.
                    _contactActionButtons.IsVisible = ViewModel.HasPhoneNumberOrEmail;
                    _emailButton.IsVisible = !String.IsNullOrEmpty(ViewModel.Email);
                    _phoneButton.IsVisible = ViewModel.HasPhoneNumber;

                    //Contact Info
                    _departmentField.Text = ViewModel.Department;
                    _telephoneField.Text = ViewModel.Telephone;
                    _mobileField.Text = ViewModel.Mobile;
                    _emailField.Text = ViewModel.Email;
                    _webSiteField.Text = ViewModel.WebSite;

                    // For example, a contact with Department "Sales" and an empty Mobile shows the
                    // department row and hides the mobile row.
                    _departmentField.IsVisible = !String.IsNullOrEmpty(ViewModel.Department);
                    _telephoneField.IsVisible = !String.IsNullOrEmpty(ViewModel.Telephone);
                    _mobileField.IsVisible = !String.IsNullOrEmpty(ViewModel.Mobile);
                    _emailField.IsVisible = !String.IsNullOrEmpty(ViewModel.Email);
                    _webSiteField.IsVisible = !String.IsNullOrEmpty(ViewModel.WebSite);

                    //Address
                    _addressInformationContainer.IsVisible = ViewModel.ShowAddress;
                    _address1Field.Text = ViewModel.Address1;
                    _address2Field.Text = ViewModel.Address2;
                    _townCityField.Text = ViewModel.TownCity;
                    _stateCountyField.Text = ViewModel.StateCounty;
                    _countryField.Text = ViewModel.Country;
                    _postalCodeField.Text = ViewModel.PostalCode;

                    // New commands replace the old ones on each context change. Their lambdas read
                    // ViewModel when tapped, so a tap acts on the current binding context.
                    _tappedCallButtonClicked.Command = _commandFactory.CreateSingleExecuteAsync(() => CallButton_Clicked());
                    _tappedEmailButtonClicked.Command = _commandFactory.CreateSingleExecute(() => EmailButton_Clicked());
                }
                else
                {
                    // Inside this branch IsActive is false, so these lines show both "not found"
                    // labels and hide the details, name and buttons. The subtitle, the address
                    // text and the earlier commands are left as they were.
                    _userNotAvailable.IsVisible = !ViewModel.IsActive;
                    _userNotFoundLabel.IsVisible = !ViewModel.IsActive;
                    _contactDetails.IsVisible = ViewModel.IsActive;
                    _displayNameLabel.IsVisible = ViewModel.IsActive;
                    _contactActionButtons.IsVisible = ViewModel.IsActive;
                    _contactActionButtons.IsVisible = ViewModel.IsActive;
                    // Replaces whatever image was shown before with a fixed local file for
                    // contacts that are not active.
                    _contactFeatureImage.Source = ImageSource.FromFile("usernotavailable.png");
                }
            }
        }

        void Build()
        {
            // The AbsoluteLayout has a single child. With SizeProportional, its width and height
            // of 1 fill the whole view, and x and y of 0 place it at the top-left corner.
            Content = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new StackLayout
                    {
                        // Zero spacing puts the scroll view directly under the offline banner,
                        // with no gap between them.
                        Spacing = 0,
                        Children =
                        {
                            new OfflineBanner(),
                            ContactScrollView
                        }
                    }.AbsoluteBounds(0, 0, 1, 1).AbsoluteFlags(AbsoluteLayoutFlags.SizeProportional)
                }
            };
        }

        /// <summary>
        /// Awaits the view model's call. If the context is not an IContactDataViewModel at that
        /// moment, ViewModel is null and this throws a NullReferenceException.
        /// </summary>
        async Task CallButton_Clicked()
        {
            await ViewModel.CallContact();
        }

        /// <summary>
        /// Runs synchronously, which is why its command comes from CreateSingleExecute and not the
        /// async variant.
        /// </summary>
        void EmailButton_Clicked()
        {
            ViewModel.EmailHandler();
        }

        /// <summary>
        /// Public handler with the (sender, EventArgs) signature. It reads ViewModel the same way,
        /// so a non-view-model context makes it throw.
        /// </summary>
        public void AddContactButton_Clicked(object sender, EventArgs e)
        {
            ViewModel.AddContactHandler();
        }

        /// <summary>
        /// Every read creates a new scroll view and a new layout tree, and it reassigns the fields.
        /// Build reads it exactly once.
        /// </summary>
        ScrollView ContactScrollView
        {
            get
            {
                return new ScrollView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Content = ContactLayout
                };
            }
        }

        /// <summary>
        /// The header comes first, then the body, in one vertical stack that starts at the top and
        /// scrolls as a whole.
        /// </summary>
        StackLayout ContactLayout
        {
            get
            {
                return new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Children =
                    {
                        ContactViewHeader,
                        ContactViewBody
                    }
                };
            }
        }

        /// <summary>
        /// Stacks the "not found" label, the display name and the subtitle above a 200-high area
        /// holding the portrait. The subtitle's negative top margin of -3 pulls it closer to the
        /// name.
        /// </summary>
        StackLayout ContactViewHeader
        {
            get
            {
                // Inside the portrait area, the CircleView is centered horizontally (x 0.5 is
                // proportional) with its top at y 100. Its width and height are the screen's
                // display width divided by 1.5, so a width of 1080 gives 720. The portrait stack
                // uses -1 sizes to size itself to its content, and y 1 proportional places it at
                // the bottom edge.
                return new StackLayout
                {
                    Padding = new Thickness(20, 10, 20, 0),
                    Children =
                    {
                        new Label { HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, Style = Styles.UserProfileNameLabel, Text = "User not found", IsVisible = false }.Assign(out _userNotFoundLabel),
                        new Label { HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, Style = Styles.UserProfileNameLabel }.Assign(out _displayNameLabel),
                        new Label { HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, Style = Styles.UserProfileJobLabel, Margin = new Thickness(0, -3, 0, 10) }.Assign(out _subtitleLabel),
                        new AbsoluteLayout
                        {
                            HeightRequest = 200,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Children =
                            {
                                new CircleView().SetDynamicResourceFluent(VisualElement.BackgroundColorProperty, "TextBackgroundColor")
                                    .AbsoluteBounds(.5, 100, DeviceDisplay.MainDisplayInfo.Width / 1.5, DeviceDisplay.MainDisplayInfo.Width / 1.5)
                                    .AbsoluteFlags(AbsoluteLayoutFlags.XProportional).Assign(out _circleView),
                                new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Padding = new Thickness(0, 0, 0, 5),
                                    Children =
                                    {
                                        new CircleImage
                                        {
                                            // AspectFill fills the 200 by 200 circle without
                                            // stretching the picture. The stroke color follows the
                                            // "TextBackgroundColor" resource, the same one used by
                                            // the circle behind it.
                                            Aspect = Aspect.AspectFill,
                                            EnableDropShadow = true,
                                            HeightRequest = 200,
                                            StrokeWidth = 4,
                                            WidthRequest = 200
                                        }.SetDynamicResourceFluent(CircleImage.StrokeColorProperty, "TextBackgroundColor").Assign(out _contactFeatureImage)
                                    }
                                }.AbsoluteBounds(.5, 1, -1, -1)
                                 .AbsoluteFlags(AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.YProportional)
                            }
                        }
                    }
                }.SetDynamicResourceFluent(StackLayout.BackgroundColorProperty, "BarBackgroundColor").AbsoluteBounds(0, 0, 1, 1).AbsoluteFlags(AbsoluteLayoutFlags.All);
            }
        }

        /// <summary>
        /// Holds the unavailable message, then the action buttons, then the details.
        /// OnBindingContextChanged shows either the first or the other two.
        /// </summary>
        StackLayout ContactViewBody
        {
            get
            {
                // The 20-unit side margin matches the header's side padding, so body and header
                // line up.
                return new StackLayout
                {
                    Margin = new Thickness(20, 0),
                    Children =
                    {
                        UserNotAvailable,
                        ContactActionButtons,
                        ContactDetails
                    }
                };
            }
        }

        Label UserNotAvailable
        {
            get
            {
                // Starts hidden, and only the inactive branch of OnBindingContextChanged shows it.
                return new Label
                {
                    Text = "This user is no longer available in your organization",
                    Style = Styles.LatoLabel,
                    FontSize = Styles.ModularPageHeadingThreeSize,
                    HorizontalTextAlignment = TextAlignment.Center,
                    IsVisible = false,
                    Margin = new Thickness(0, 20)
                }.Assign(out _userNotAvailable);
            }
        }

        StackLayout ContactActionButtons
        {
            get
            {
                // TapGesture attaches a recognizer to each frame, and Assign stores it so its
                // Command can be set later. Without a bound view model, tapping does nothing.
                return new StackLayout
                {
                    Margin = new Thickness(0, 10, 0, 30),
                    HorizontalOptions = LayoutOptions.Center,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 15,
                    Children =
                    {
                        CallButton.TapGesture(g => g.Assign(out _tappedCallButtonClicked)),
                        EmailButton.TapGesture(g => g.Assign(out _tappedEmailButtonClicked))
                    }
                }.Assign(out _contactActionButtons);
            }
        }

        Frame EmailButton
        {
            get
            {
                // A CornerRadius of 25 on a frame 50 high makes the ends fully round. The shadow
                // is enabled only on Android.
                return new Frame
                {
                    BackgroundColor = Color.Transparent,
                    Padding = 0,
                    BorderColor = Color.LightGray,
                    CornerRadius = 25,
                    HasShadow = DeviceInfo.Platform == DevicePlatform.Android,
                    HeightRequest = 50,
                    WidthRequest = 130,
                    Content = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 0,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        Children =
                        {
                            new Image { Margin = new Thickness(0, 0, 10, 0), HorizontalOptions = LayoutOptions.Center, Source = "emailme", Style = Styles.FieldColoredIcon },
                            new Label { FontSize = 18, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, Text = "Email" }.SetDynamicResourceFluent(Label.TextColorProperty, "PrimaryBodyColor")
                        }
                    }
                }.Assign(out _emailButton);
            }
        }

        Frame CallButton
        {
            get
            {
                // Has the same shape and styling as EmailButton. Only the icon, the text and the
                // field it is stored in differ.
                return new Frame
                {
                    BackgroundColor = Color.Transparent,
                    Padding = 0,
                    BorderColor = Color.LightGray,
                    CornerRadius = 25,
                    HasShadow = DeviceInfo.Platform == DevicePlatform.Android,
                    HeightRequest = 50,
                    WidthRequest = 130,
                    Content = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 0,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        Children =
                        {
                            new Image { Margin = new Thickness(0, 0, 10, 0), HorizontalOptions = LayoutOptions.Center, Source = "callme", Style = Styles.FieldColoredIcon },
                            new Label { FontSize = 18, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, Text = "Call" }.SetDynamicResourceFluent(Label.TextColorProperty, "PrimaryBodyColor")
                        }
                    }
                }.Assign(out _phoneButton);
            }
        }

        StackLayout ContactDetails
        {
            get
            {
                // Telephone and Mobile share the "contactPhone" icon. The rows stay in this order,
                // with the address block last.
                return new StackLayout
                {
                    Padding = new Thickness(0, 0, 0, 20),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 20,
                    Children =
                    {
                        ContactInformationField("Department", "jobrole").Assign(out _departmentField),
                        ContactInformationField("Telephone", "contactPhone").Assign(out _telephoneField),
                        ContactInformationField("Mobile", "contactPhone").Assign(out _mobileField),
                        ContactInformationField("Email", "contactEmail").Assign(out _emailField),
                        ContactInformationField("WebSite", "contactWeb").Assign(out _webSiteField),
                        AddressInformationContainer
                    }
                }.Assign(out _contactDetails);
            }
        }

        IconEntry ContactInformationField(string labelText, string iconSource)
        {
            // Every information row is made the same way, as a label-style IconEntry whose theme
            // follows the "FormTheme" resource.
            return new IconEntry { IconSource = iconSource, IsLabel = true, LabelText = labelText }.SetDynamicResourceFluent(IconEntry.ThemeProperty, "FormTheme");
        }

        StackLayout AddressInformationContainer
        {
            get
            {
                // Places the address icon beside the fields and puts a divider below. The stored
                // container is hidden whenever ShowAddress is false.
                return new StackLayout
                {
                    Children =
                    {
                        new StackLayout
                        {
                            // The icon is pinned to the top, so it stays level with the "ADDRESS"
                            // heading even when several address lines are filled.
                            Orientation = StackOrientation.Horizontal,
                            Spacing = 16,
                            Children =
                            {
                                AddressIcon,
                                AddressFields
                            }
                        },
                        Divider
                    }
                }.Assign(out _addressInformationContainer);
            }
        }

        Image AddressIcon
        {
            get
            {
                // Uses the plain FieldIcon style, not FieldColoredIcon like the call and email
                // icons.
                return new Image
                {
                    Source = "contactAddress",
                    VerticalOptions = LayoutOptions.Start,
                    Style = Styles.FieldIcon
                };
            }
        }

        StackLayout AddressFields
        {
            get
            {
                // Each read of AddressField creates a new label, so the six reads give six
                // separate controls, each stored in its own field.
                return new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 4,
                    Children =
                    {
                        new Label
                        {
                            // The heading is fixed text, and no code here changes it or hides it
                            // on its own.
                            CharacterSpacing = 2,
                            Style = Styles.FieldLabel,
                            Text = "ADDRESS"
                        },
                        new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Children =
                            {
                                AddressField.Assign(out _address1Field),
                                AddressField.Assign(out _address2Field),
                                AddressField.Assign(out _townCityField),
                                AddressField.Assign(out _stateCountyField),
                                AddressField.Assign(out _countryField),
                                AddressField.Assign(out _postalCodeField)
                            }
                        }
                    }
                };
            }
        }

        Label AddressField
        {
            get
            {
                // Tail truncation keeps a long address line to a single line, with an ellipsis
                // where it is cut.
                return new Label
                {
                    Style = Styles.FieldValue,
                    VerticalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
            }
        }

        BoxView Divider
        {
            get
            {
                // A half-unit high bar whose color follows the "FieldDividerColor" resource.
                return new BoxView
                {
                    HeightRequest = 0.5,
                    HorizontalOptions = LayoutOptions.Fill
                }.SetDynamicResourceFluent(BackgroundColorProperty, "FieldDividerColor");
            }
        }
    }
}
