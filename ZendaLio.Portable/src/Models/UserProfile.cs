namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// A user as the server describes them. UserEditableFields names the fields that the user may
    /// change.
    /// </summary>
    public class UserProfile
    {
        public int Id { get; set; }

        public string UserName { get; set; }

        public string DisplayName { get; set; }

        public bool DisplayNameSet { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string JobRole { get; set; }

        public string Department { get; set; }

        public string ProfilePictureUrl { get; set; }

        public Asset ProfilePicture { get; set; }

        public string ProfileEmail { get; set; }

        public string ProfilePhoneNumber { get; set; }

        public bool IsActive { get; set; }

        public bool ProfileEnabled { get; set; }

        public bool Shared { get; set; }

        public IEnumerable<string> UserEditableFields { get; set; }

        /// <summary>
        /// Names are compared without regard to case.
        /// </summary>
        public bool CanEditProperty(string propertyName)
        {
            return UserEditableFields?.Contains(propertyName, StringComparer.OrdinalIgnoreCase) ?? false;
        }
    }
}
