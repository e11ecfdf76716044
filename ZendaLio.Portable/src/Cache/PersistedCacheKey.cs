/*
 * Defines string constants naming persisted-cache entries; every value equals its member name
 * except StickyFilterContentSearchLanguages, whose text starts lowercase. Being const, the values
 * are compiled into each assembly that uses them, so changing one needs those assemblies rebuilt.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Akavache;

namespace ZendaLio.Portable.Cache
{
    public static class PersistedCacheKey
    {
        public const string AcceptedTerms = "AcceptedTerms";
        public const string AppCount = "AppCount";

        public const string HasLoggedIn = "HasLoggedIn";

        public const string HasFailedNavigation = "HasFailedNavigation";

        public const string HasLoggedOut = "HasLoggedOut";

        public const string HasMigratedPersistentCache = "HasMigratedPersistentCache";

        public const string PersistedCacheVersion = "PersistedCacheVersion";

        public const string HasResetPassword = "HasResetPassword";

        public const string LockerBiometricsEnableState = "LockerBiometricsEnableState";

        public const string LockerLocalPasscodeExpiration = "LockerLocalPasscodeExpiration";

        public const string LockerLockoutEndDate = "LockerLockoutEndDate";

        /// <summary>
        /// Distinct from LockerLockoutEndDate above; the two keys differ only by the Locker prefix.
        /// </summary>
        public const string LockoutEndDate = "LockoutEndDate";

        public const string NeedsExternalCookiesCleared = "NeedsExternalCookiesCleared";
        
        public const string SkipAutomaticLogin = "SkipAutomaticLogin";

        public const string UserId = "UserId";

        public const string UserWantsNotifications = "UserWantsNotifications";

        /// <summary>
        /// Matches the text of InMemoryCacheKey.WorkspaceName, so the key string alone does not
        /// show which store an entry belongs to.
        /// </summary>
        public const string WorkspaceName = "WorkspaceName";

        public const string LastUpdatedAppIcon = "LastUpdatedAppIcon";

        public const string AppHasBeenRunBefore = "AppHasBeenRunBefore";

        public const string StickyFilterContentSearchLanguages = "stickyFilterContentSearchLanguages";
    }
}
