using Newtonsoft.Json;
using ZendaLio.Portable.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// TokenResponse : The token to be accepted when logging into Thrive.
    /// </summary>
    [DataContract]
    [JsonConverter(typeof(TokenResponseCreationConverter))]
    public class TokenResponse
    {
        /// <summary>
        /// Gets or sets AccessToken
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// Gets or sets RefreshToken
        /// </summary>
        public string RefreshToken { get; set; }

        /// <summary>
        /// Gets or sets TokenType
        /// </summary>
        public string TokenType { get; set; }

        /// <summary>
        /// Gets or sets ExpiresIn
        /// </summary>
        public int ExpiresIn { get; set; }

        /// <summary>
        /// Gets or sets UserName
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets UserId
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets OrgShortName
        /// </summary>
        public string OrgShortName { get; set; }

        /// <summary>
        /// Gets or sets PendingRegistration
        /// </summary>
        public bool PendingRegistration { get; set; }

        /// <summary>
        /// Gets or sets Issued
        /// </summary>
        public string Issued { get; set; }

        /// <summary>
        /// Gets or sets Expires
        /// </summary>
        public string Expires { get; set; }

        /// <summary>
        /// Gets or sets OnboardingSteps
        /// </summary>
        public IEnumerable<UserOnboardingStep> OnboardingSteps { get; set; }
    }
}
