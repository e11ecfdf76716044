using System;

namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// OrganizationBranding : Class used to tell Thrive details about the Organisation and how it should be branded.
    /// Current implementation for Thrive is to return this object from /OrgBranding/api/OrganizationBranding. It's not certian that other providers will implement this.
    /// </summary>
    public class OrganizationBranding
    {
        /// <summary>
        /// Seed for GetHashCode. Each field is mixed in as hash = (hash * HASH_MULTIPLIER) ^
        /// fieldHash, and a null field contributes 0.
        /// </summary>
        private const int HASH_CONSTANT = -2128831035;
        private const int HASH_MULTIPLIER = 16777619;

        /// <summary>
        /// Value of the system bar color : Android has this support.
        /// It will color the background of the phonesystem notifications bar. For this bar thrive supports blue (#1D6FAC), green (#83B441) orange (#FA8B3E) as well. 
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// URL to a replacement app icon.
        /// </summary>
        public string IconUrl { get; set; }

        /// <summary>
        /// URL for an image to use in place of the default navigation bar image.
        /// </summary>
        public string LogoUrl { get; set; }

        /// <summary>
        /// Name of the Organisation
        /// </summary>
        public string OrganisationName { get; set; }

        /// <summary>
        /// Button color on the task (as well as used in several places within Thrive) ex Take Surveys
        /// </summary>
        public string ButtonColor { get; set; }

        /// <summary>
        /// This is nullable, so null counts as its own value: an unset icon set never equals a set
        /// one, and it hashes as 0.
        /// </summary>
        public AppIconSet? ThriveIconSetName { get; set; }

        /// <summary>
        /// Overridden Implementation of Equals methods
        /// </summary>
        /// <param name="obj">object to be compared to this object.</param>
        /// <returns>returns true if they are equal otherwise returns false</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // `as` yields null for any other type, so those compare unequal.
            OrganizationBranding a = obj as OrganizationBranding;
            // Cast to object so this is a plain reference null test and does not call the
            // overloaded == below.
            if ((object)a == null)
            {
                return false;
            }

            // Return true if the fields match:
            return Equals(a);
        }

        /// <summary>
        /// Overloaded implementation of Equals
        /// </summary>
        /// <param name="authentication">authentication object to compare to this object</param>
        /// <returns> returns true if the values are equal</returns>
        public bool Equals(OrganizationBranding authentication)
        {
            // Return true if the fields match:
            return (authentication.Color == Color) &&
                (authentication.IconUrl == IconUrl) &&
                (authentication.LogoUrl == LogoUrl) &&
                (authentication.ButtonColor == ButtonColor) &&
                (authentication.OrganisationName == OrganisationName) &&
                (authentication.ThriveIconSetName == ThriveIconSetName);
        }
        
        /// <summary>
        /// Equality operator
        /// </summary>
        /// <param name="a">Passed on the left side</param>
        /// <param name="b">Paramters on the right</param>
        /// <returns>returns true if both are the same object or are equal otherwise returns false</returns>
        public static bool operator ==(OrganizationBranding a, OrganizationBranding b)
        {
            // If both are null, or both are same instance, return true.
            if (Object.ReferenceEquals(a, b))
            {
                // Both are null, or both are the same instance.
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                // Only one side is null here. The object casts keep this from recursing into this
                // operator.
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        /// <summary>
        /// Not Equal operator
        /// </summary>
        /// <param name="a">object on the left</param>
        /// <param name="b">object on the right</param>
        /// <returns>returns false if they are equals object otherwise returns true</returns>
        public static bool operator !=(OrganizationBranding a, OrganizationBranding b)
        {
            // Defined through == so the two operators always agree, including on nulls.
            return !(a == b);
        }
        
        /// <summary>
        /// Overridden Implementation of GetHashCode method
        /// </summary>
        /// <returns>returns hash code</returns>
        public override int GetHashCode()
        {
            // Mixes the same six fields that Equals compares, so equal objects hash alike.
            // unchecked lets the multiplications wrap on overflow instead of throwing. Changing
            // the field order changes every hash value.
            return unchecked((((((HASH_CONSTANT * HASH_MULTIPLIER ^ (Color != null ? Color.GetHashCode() : 0)) * HASH_MULTIPLIER ^ 
                (ButtonColor != null ? ButtonColor.GetHashCode() : 0)) * HASH_MULTIPLIER ^
                (IconUrl != null ? IconUrl.GetHashCode() : 0)) * HASH_MULTIPLIER ^
                (LogoUrl != null ? LogoUrl.GetHashCode() : 0)) * HASH_MULTIPLIER ^
                (OrganisationName != null ? OrganisationName.GetHashCode() : 0)) * HASH_MULTIPLIER ^
                (ThriveIconSetName != null ? ThriveIconSetName.GetHashCode() : 0));
        }
    }
}
