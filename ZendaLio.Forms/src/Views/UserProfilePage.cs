/*
 * Builds the profile screen in code, with every control bound by property name to a
 * UserProfileViewModel expected as the BindingContext. The Edit toolbar item runs
 * BeginEditingCommand. IsEditing then shows the change-photo and Save buttons and enables the
 * entries, while each field's lock flag keeps that entry read-only. Save runs EndEditingCommand,
 * and every appearance of the page reloads the profile through GetUserProfileCommand.
 */
using ZendaLio.Portable.Localisation;
using GeneralStrings = ZendaLio.Portable.Localisation.General;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The user's profile: picture, name, job role, department, e-mail and phone. Edit unlocks the
    /// fields that the workspace lets the user change; Save sends them.
    /// </summary>
    public sealed class UserProfilePage : BaseContentPage
    {
        readonly ILocalisationService _localisationService;

        /// <summary>
        /// This is null when there is no BindingContext or it is of another type.
        /// </summary>
        UserProfileViewModel ViewModel => BindingContext as UserProfileViewModel;

        public UserProfilePage(ILocalisationService localisationService)
        {
            // The service must be stored before Build and the toolbar item, because both use it
            // for their texts.
            _localisationService = localisationService;

            Build();

            Title = _localisationService.Get(Profile.EditProfile);
            // The command path resolves against the page's BindingContext, so the item does
            // nothing until a UserProfileViewModel is set.
            ToolbarItems.Add(new ToolbarItem { Text = _localisationService.Get(GeneralStrings.Edit) }
                .Bind(MenuItem.CommandProperty, nameof(UserProfileViewModel.BeginEditingCommand)));
        }

        /// <summary>
        /// Built once, in the constructor. Tapping the picture runs ViewProfilePictureCommand
        /// whether or not editing is on, and the UserName label is never editable. The spinner's
        /// visibility and running state both follow IsBusy.
        /// </summary>
        void Build() => Content = new ScrollView
        {
            Content = new StackLayout
            {
                Padding = new Thickness(20),
                Children =
                {
                    new OfflineBannerView(),
                    new ActivityIndicator()
                        .Bind(ActivityIndicator.IsRunningProperty, nameof(UserProfileViewModel.IsBusy))
                        .Bind(IsVisibleProperty, nameof(UserProfileViewModel.IsBusy)),
                    new CircleImage
                    {
                        Aspect = Aspect.AspectFill,
                        HorizontalOptions = LayoutOptions.Center
                    }
                    .Width(120).Height(120)
                    .Bind(Image.SourceProperty, nameof(UserProfileViewModel.ProfilePictureUrl))
                    .BindTapGesture(nameof(UserProfileViewModel.ViewProfilePictureCommand)),
                    new Button()
                        .Bind(Button.TextProperty, nameof(UserProfileViewModel.ChangeProfilePhotoText))
                        .Bind(Button.CommandProperty, nameof(UserProfileViewModel.ChangeProfilePictureCommand))
                        .Bind(IsVisibleProperty, nameof(UserProfileViewModel.IsEditing)),
                    new Label { HorizontalTextAlignment = TextAlignment.Center }
                        .Bind(nameof(UserProfileViewModel.UserName)),
                    Field(Profile.DisplayName, nameof(UserProfileViewModel.DisplayName), nameof(UserProfileViewModel.DisplayNameIsLocked)),
                    Field(Profile.JobRole, nameof(UserProfileViewModel.JobRole), nameof(UserProfileViewModel.JobRoleIsLocked)),
                    Field(Profile.Department, nameof(UserProfileViewModel.Department), nameof(UserProfileViewModel.DepartmentIsLocked)),
                    Field(GeneralStrings.Email, nameof(UserProfileViewModel.ProfileEmail), nameof(UserProfileViewModel.ProfileEmailIsLocked)),
                    Field(GeneralStrings.Telephone, nameof(UserProfileViewModel.ProfilePhoneNumber), nameof(UserProfileViewModel.ProfilePhoneNumberIsLocked)),
                    new Button { Text = _localisationService.Get(GeneralStrings.Save) }
                        .Bind(Button.CommandProperty, nameof(UserProfileViewModel.EndEditingCommand))
                        .Bind(IsVisibleProperty, nameof(UserProfileViewModel.IsEditing))
                }
            }
        };

        /// <summary>
        /// An entry for one profile value: editable while editing, unless the workspace locks it.
        /// </summary>
        Entry Field(System.Enum placeholder, string valuePath, string isLockedPath) => new Entry
        {
            Placeholder = _localisationService.Get(placeholder)
        }
        .Bind(Entry.TextProperty, valuePath, BindingMode.TwoWay)
        .Bind(IsEnabledProperty, nameof(UserProfileViewModel.IsEditing))
        .Bind(Entry.IsReadOnlyProperty, isLockedPath);

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance, not only the first, so returning to the page fetches
            // the profile again. It is skipped while there is no view model.
            ViewModel?.GetUserProfileCommand.Execute(null);
        }
    }
}
