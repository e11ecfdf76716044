namespace ZendaLio.Portable.Extensions
{
    /// <summary>
    /// The tag that marks an @mention inside comment text, and the patterns that find it. A
    /// mention of user 12 named Jane reads:
    /// &lt;mention userid="12" displayname="Jane"&gt;Jane&lt;/mention&gt;
    /// </summary>
    public static class AtMentionExtensions
    {
        /// <summary>
        /// The start of the tag, up to where the quoted user id follows.
        /// </summary>
        public const string StartTagWithoutValuePattern = "<mention userid=";

        /// <summary>
        /// The display name attribute, up to where the quoted name follows.
        /// </summary>
        public const string DisplayNameTagAttributeWithoutValuePattern = "displayname=";

        public const string EndTagPattern = "</mention>";

        /// <summary>
        /// The start of the tag with its user id.
        /// </summary>
        public const string StartTagWithValuePattern = "<mention userid=\"[^\"]*\"";

        /// <summary>
        /// The display name attribute with its value, and the end of the start tag.
        /// </summary>
        public const string DisplayNameTagAttributeWithValuePattern = " ?displayname=\"[^\"]*\">";

        /// <summary>
        /// A whole tag; the group "userId" holds the user id and "displayName" the name.
        /// </summary>
        public const string MatchTagGetDisplayNamePattern =
            "<mention userid=\"(?<userId>\\d+)\" ?displayname=\"(?<displayName>[^\"]*)\">[^<]*</mention>";

        /// <summary>
        /// An "@" at the start or after white space, with the text typed after it: one word, or
        /// two words with a single space between them. The group holds the "@" and the text.
        /// </summary>
        public const string OpenMentionDetectionPatternWithSingleSpaceAllowance = "(?<=^|\\s)(@[^\\s@]*(?: [^\\s@]+)?)";
    }
}
