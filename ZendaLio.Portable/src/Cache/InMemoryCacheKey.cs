/*
 * Defines string keys for in-memory cache entries; each value equals its member name, for example
 * Token is "Token".
 */
namespace ZendaLio.Portable.Cache
{
    public static class InMemoryCacheKey
    {
        public const string BrandingColor = "BrandingColor";

        public const string HasNavigatedToChangeWorkspace = "HasNavigatedToChangeWorkspace";

        public const string MobileNumberRemoved = "MobileNumberRemoved";

        public const string MobileNumberUpdated = "MobileNumberUpdated";

        public const string TemporaryPassword = "TemporaryPassword";

        public const string Token = "Token";

        public const string LockerToken = "LockerToken";

        public const string SearchEnabled = "SearchEnabled";

        /// <summary>
        /// Same text as PersistedCacheKey.WorkspaceName; only the store a key is used with tells
        /// the two apart.
        /// </summary>
        public const string WorkspaceName = "WorkspaceName";

        public const string SkipSettingAppIcon = "SkipSettingAppIcon";
    }
}
