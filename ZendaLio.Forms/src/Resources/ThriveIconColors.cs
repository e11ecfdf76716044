/*
 * Holds #RRGGBB hex colour strings for icons, one field for each kind of icon.
 */
namespace ZendaLio.Forms.Resources
{
    public static class ThriveIconColors
    {
        /// <summary>
        /// Several kinds share a value: Competition and Mentions are equal, and so are the filled
        /// and unfilled social like and comment entries. Changing one of these doesn't change its
        /// twin.
        /// </summary>
        public static readonly string Competition = "#E28640";
        public static readonly string Compliance = "#106DE0";
        public static readonly string Event = "#8D64B5";
        public static readonly string PlannerEvent = "#fb923c";
        public static readonly string Mentions = "#E28640";
        public static readonly string SocialLike = "#D22B36";
        public static readonly string SocialLikeUnfilled = "#D22B36";
        public static readonly string SocialComment = "#738BB2";
        public static readonly string SocialCommentUnfilled = "#738BB2";
        public static readonly string Ugc = "#E22C4F";
        public static readonly string Bell = "#ABABAB";
        public static readonly string Recognition = "#D9BB93";
        public static readonly string Locker = "#2eb600";


    }
}
