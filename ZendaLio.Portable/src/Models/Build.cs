/*
 * Value-equality settings objects. Build aggregates authentication options, login text, terms
 * content and an organization short name. Each class overrides Equals, GetHashCode and the == and
 * != operators in the same way: != negates ==, == settles the null and same-instance cases before
 * calling the typed Equals, and Equals(object) filters out null and other types before the typed
 * overload. Because Build compares its nested members with their own overloaded ==, equality is by
 * content all the way down, and each hash is built over the same members that Equals compares.
 */
namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// Two instances are equal when all four members match by content, even if they are separate
    /// objects.
    /// </summary>
    public class Build 
    {
        public BuildAuthentication Authentication { get; set; }

        public BuildLoginInfo LoginInfo { get; set; }

        public TAndCs TAndCs { get; set; }

        public string OrganizationShortName { get; set; }
    
        /// <summary>
        /// The == against default goes through the overloaded operator and is true only when the
        /// cast produced null, for example when obj is of another type.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            Build build = obj as Build;
            if (build == default)
            {
                return false;
            }

            return Equals(build);
        }

        /// <summary>
        /// Each nested member is compared with its type's == operator, so separately built but
        /// identical sub-objects count as equal, and two null members also count as equal.
        /// </summary>
        public bool Equals(Build authentication)
        {
            return authentication.Authentication == Authentication
                   && authentication.LoginInfo == LoginInfo
                   && authentication.OrganizationShortName == OrganizationShortName
                   && authentication.TAndCs == TAndCs;
        }

        /// <summary>
        /// Defined through == so the two operators can never disagree; C# requires them to be
        /// declared as a pair.
        /// </summary>
        public static bool operator !=(Build a, Build b)
        {
            return !(a == b);
        }

        public static bool operator ==(Build a, Build b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (a is null || b is null)
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        /// <summary>
        /// Folds each member's hash into a running value: multiply by a fixed constant, then XOR
        /// with the member hash, with null counting as 0. It uses the same members as Equals, so
        /// equal instances hash alike; a member added to one must be added to the other. Since all
        /// members are settable, changing one after the instance is stored as a dictionary key or
        /// set entry makes it unfindable.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // The seed exceeds int.MaxValue, so the cast compiles only inside unchecked and
                // wraps to a negative int.
                int hash = (int) 2166136261;
                // When every member is null, each step XORs with 0, so the result depends only on
                // the seed and the number of steps.
                hash = (hash * 16777619) ^ (Authentication != null ? Authentication.GetHashCode() : 0);
                hash = (hash * 16777619) ^ (LoginInfo != null ? LoginInfo.GetHashCode() : 0);
                hash = (hash * 16777619) ^ (TAndCs != null ? TAndCs.GetHashCode() : 0);
                hash = (hash * 16777619) ^ ( OrganizationShortName != null ? OrganizationShortName.GetHashCode() : 0);
                return hash;
            }
        }
    }

    /// <summary>
    /// A label and HTML content held as public fields rather than properties, with the same value
    /// equality and hashing pattern as Build over those two strings.
    /// </summary>
    public class BuildLoginInfo
    {
        public string Label;
        public string HtmlContent;

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            BuildLoginInfo buildLoginInfo = obj as BuildLoginInfo;
            if (buildLoginInfo == default)
            {
                return false;
            }

            return Equals(buildLoginInfo);
        }

        /// <summary>
        /// String == compares contents ordinally, so any difference in case or whitespace makes two
        /// instances unequal.
        /// </summary>
        public bool Equals(BuildLoginInfo buildLoginInfo)
        {
            return buildLoginInfo.Label == Label
                   && buildLoginInfo.HtmlContent == HtmlContent;
        }

        public static bool operator !=(BuildLoginInfo a, BuildLoginInfo b)
        {
            return !(a == b);
        }

        public static bool operator ==(BuildLoginInfo a, BuildLoginInfo b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (a is null || b is null)
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                int hash = (int) 2166136261;
                hash = (hash * 16777619) ^ (Label != null ? Label.GetHashCode() : 0);
                hash = (hash * 16777619) ^ ( HtmlContent != null ? HtmlContent.GetHashCode() : 0);
                return hash;
            }
        }
    }

    /// <summary>
    /// Agreement link text and terms HTML, compared and hashed by content like BuildLoginInfo.
    /// </summary>
    public class TAndCs
    {
        public string ClientAgreeLinkText { get; set; }
        public string HtmlTermsConditionsContent { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            TAndCs buildLoginInfo = obj as TAndCs;
            if (buildLoginInfo == default)
            {
                return false;
            }

            return Equals(buildLoginInfo);
        }

        public bool Equals(TAndCs buildLoginInfo)
        {
            return buildLoginInfo.ClientAgreeLinkText == ClientAgreeLinkText
                   && buildLoginInfo.HtmlTermsConditionsContent == HtmlTermsConditionsContent;
        }

        public static bool operator !=(TAndCs a, TAndCs b)
        {
            return !(a == b);
        }

        public static bool operator ==(TAndCs a, TAndCs b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (a is null || b is null)
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                int hash = (int) 2166136261;
                hash = (hash * 16777619) ^ (ClientAgreeLinkText != null ? ClientAgreeLinkText.GetHashCode() : 0);
                hash = (hash * 16777619) ^ ( HtmlTermsConditionsContent != null ? HtmlTermsConditionsContent.GetHashCode() : 0);
                return hash;
            }
        }
    }

    /// <summary>
    /// Authentication options compared on all six members: login, registration and
    /// forgotten-password types, recovery mechanism, support address and the forced new password
    /// flag.
    /// </summary>
    public class BuildAuthentication
    {
        public LoginType LoginType { get; set; }

        public RegistrationType RegistrationType { get; set; }

        public ForgottenPasswordType ForgottenPasswordType { get; set; }

        public string SupportEmailAddress { get; set; }

        public bool ForceNewPassword { get; set; }

        public PasswordRecoveryMechanism PasswordRecoveryMechanism { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            BuildAuthentication buildAuthentication = obj as BuildAuthentication;
            if (buildAuthentication == default)
            {
                return false;
            }

            return Equals(buildAuthentication);
        }

        /// <summary>
        /// Enum and bool members compare by value, and SupportEmailAddress compares by string
        /// contents.
        /// </summary>
        public bool Equals(BuildAuthentication authentication)
        {
            return authentication.LoginType == LoginType
                   && authentication.RegistrationType == RegistrationType
                   && authentication.ForgottenPasswordType == ForgottenPasswordType
                   && authentication.SupportEmailAddress == SupportEmailAddress
                   && authentication.PasswordRecoveryMechanism == PasswordRecoveryMechanism
                   && authentication.ForceNewPassword == ForceNewPassword;
        }

        public static bool operator !=(BuildAuthentication a, BuildAuthentication b)
        {
            return !(a == b);
        }

        public static bool operator ==(BuildAuthentication a, BuildAuthentication b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (a is null || b is null)
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        /// <summary>
        /// The hash visits members in a different order from Equals, which is harmless: only the
        /// set of members has to match.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                int hash = (int) 2166136261;
                hash = (hash * 16777619) ^ (LoginType != null ? LoginType.GetHashCode() : 0);
                hash = (hash * 16777619) ^ ( RegistrationType != null ? RegistrationType.GetHashCode() : 0);
                hash = (hash * 16777619) ^ ( ForgottenPasswordType != null ? ForgottenPasswordType.GetHashCode() : 0);
                hash = (hash * 16777619) ^ ( ForceNewPassword != null ? ForceNewPassword.GetHashCode() : 0);
                hash = (hash * 16777619) ^ ( SupportEmailAddress != null ? SupportEmailAddress.GetHashCode() : 0);
                hash = (hash * 16777619) ^ ( PasswordRecoveryMechanism != null ? PasswordRecoveryMechanism.GetHashCode() : 0);
                return hash;
            }
        }
    }
}
