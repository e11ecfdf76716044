/*
 * Holds one user's profile fields as bindable properties and converts between this view model and
 * the UserProfile model in both directions. Each setter goes through SetProperty. The two
 * conversions copy the same ten fields and turn a null source into empty values. Equality and
 * hashing compare eight text fields by value and leave out Id and IsActive, and the == operator
 * uses the same comparison.
 */
using System;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Validation;
using ZendaLio.Portable.ViewModels.FormElements;

namespace ZendaLio.Portable.ViewModels
{
    public class UserViewModel : BaseViewModel, ISearchResult,
        IMappable<UserViewModel, UserProfile>,
        INavParams,
        IBaseViewModel<ContactNavParams<UserViewModel>>
    {
        private int _id;
        private bool _isActive;
        private string _displayName;
        private string _userName;
        private string _jobRole;
        private string _profilePictureUrl;
        private string _email;
        private string _profileEmail;
        private string _department;
        private string _profilePhoneNumber;

        public int Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value);
        }
        public string DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }
        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value);
        }

        public string JobRole
        {
            get => _jobRole;
            set => SetProperty(ref _jobRole, value);
        }

        public string ProfilePictureUrl
        {
            get => _profilePictureUrl;
            set => SetProperty(ref _profilePictureUrl, value);
        }

        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        public string ProfileEmail
        {
            get => _profileEmail;
            set => SetProperty(ref _profileEmail, value);
        }

        public string Department
        {
            get => _department;
            set => SetProperty(ref _department, value);
        }

        public string ProfilePhoneNumber
        {
            get => _profilePhoneNumber;
            set => SetProperty(ref _profilePhoneNumber, value);
        }

        /// <summary>
        /// Reads only the argument, not this instance; a null user yields a profile with null text
        /// fields, Id 0 and IsActive false.
        /// </summary>
        public UserProfile ToUserProfile(UserViewModel user) => new UserProfile {
                DisplayName = user?.DisplayName,
                JobRole = user?.JobRole,
                ProfilePictureUrl = user?.ProfilePictureUrl,
                UserName = user?.UserName,
                Email = user?.Email,
                ProfileEmail = user?.ProfileEmail,
                ProfilePhoneNumber = user?.ProfilePhoneNumber,
                Department = user?.Department,
                Id = user?.Id ?? 0,
                IsActive = user?.IsActive ?? false
        };

        /// <summary>
        /// Mirrors ToUserProfile in the other direction, so a null profile gives a view model with
        /// every text field null, Id 0 and IsActive false.
        /// </summary>
        public static UserViewModel FromUserProfile(UserProfile user) => new UserViewModel
        {
                DisplayName = user?.DisplayName,
                JobRole = user?.JobRole,
                ProfilePictureUrl = user?.ProfilePictureUrl,
                UserName = user?.UserName,
                Email = user?.Email,
                ProfileEmail = user?.ProfileEmail,
                ProfilePhoneNumber = user?.ProfilePhoneNumber,
                Department = user?.Department,
                Id = user?.Id ?? 0,
                IsActive = user?.IsActive ?? false
        };

        /// <summary>
        /// Serves the mapping interface by delegating to ToUserProfile with the given view model
        /// rather than this one.
        /// </summary>
        public UserProfile Map(UserViewModel viewModel) => ToUserProfile(viewModel);

        public void Init(ContactNavParams<UserViewModel> navigationParams)
        {
        }

        /// <summary>
        /// Any non-null object that is not a UserViewModel compares unequal, because the as cast
        /// yields null for it.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            UserViewModel user = obj as UserViewModel;
            if (user == null)
                return false;
            return this.Equals(user);
        }

        /// <summary>
        /// Compares the eight text fields by string value; Id and IsActive are ignored, so two
        /// users that differ only there are equal.
        /// </summary>
        public bool Equals(UserViewModel viewModel)
        {
            return
                viewModel.DisplayName == DisplayName &&
                viewModel.Department == Department &&
                viewModel.Email == Email &&
                viewModel.JobRole == JobRole &&
                viewModel.ProfileEmail == ProfileEmail &&
                viewModel.ProfilePhoneNumber == ProfilePhoneNumber &&
                viewModel.ProfilePictureUrl == ProfilePictureUrl &&
                viewModel.UserName == UserName;
        }

        public static bool operator ==(UserViewModel a, UserViewModel b)
        {
            // Catches the same instance and also the case where both sides are null.
            if (System.Object.ReferenceEquals(a, b))
                return true;
            // The object casts stop these null checks from calling this overloaded operator again,
            // which would recurse without end.
            if (((object)a == null) || ((object)b == null))
                return false;
            return a.Equals(b);
        }

        public static bool operator !=(UserViewModel a, UserViewModel b) => !(a == b);

        public override int GetHashCode()
        {
            // Unchecked lets the multiplications wrap on overflow instead of throwing, and lets
            // the seed, which is above the int range, be cast to int.
            unchecked
            {
                // Starts from a fixed seed, then for each of the eight fields that Equals
                // compares, multiplies by a fixed odd factor and XORs in that field's hash,
                // counting null as 0, so objects that Equals treats as equal always hash alike.
                int hash = (int)2166136261;
                hash = (hash * 16777619) ^ (DisplayName == null ? 0 : DisplayName.GetHashCode());
                hash = (hash * 16777619) ^ (Department == null ? 0 : Department.GetHashCode());
                hash = (hash * 16777619) ^ (Email == null ? 0 : Email.GetHashCode());
                hash = (hash * 16777619) ^ (JobRole == null ? 0 : JobRole.GetHashCode());
                hash = (hash * 16777619) ^ (ProfileEmail == null ? 0 : ProfileEmail.GetHashCode());
                hash = (hash * 16777619) ^ (ProfilePhoneNumber == null ? 0 : ProfilePhoneNumber.GetHashCode());
                hash = (hash * 16777619) ^ (ProfilePictureUrl == null ? 0 : ProfilePictureUrl.GetHashCode());
                hash = (hash * 16777619) ^ (UserName == null ? 0 : UserName.GetHashCode());

                return hash;
            }
        }
    }
}
