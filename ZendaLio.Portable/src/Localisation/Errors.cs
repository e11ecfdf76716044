/*
 * Enumerates twenty members numbered 0 to 19 in declaration order, so the first is the default and
 * a member inserted mid-list renumbers all after it.
 */
namespace ZendaLio.Portable.Localisation
{
    public enum Errors
    {
        ThisContentIsNotAvailableOfflinePleaseConnectAgainAndRetry,

        ThisPageIsNotCurrentlyAvailablePleaseTryAgainLaterIfTheProblemPersistsPleaseContactYourAppAdministrator,

        SorryThisPageHasBeenRemovedAndCannotBeDisplayedPleaseSelectADifferentPageFromTheMenu,

        NotModifiedWithEmptyCacheShouldntHappen,

        ErrorFromServer,

        /// <summary>
        /// WebUrlMustNotBeEmpty is 5 and InvalidUrl, next, is 6.
        /// </summary>
        WebUrlMustNotBeEmpty,

        InvalidUrl,

        UnableToUpdateProfileAtThisTime,

        CouldntUpdateProfilePicture,

        SorryGoogleLoginUnsupportedAtThisTime,

        SorryUnableToUpdateCommentsLikesAtThisTime,

        RequestUri,

        /// <summary>
        /// ErrorFromServerGone is 12, eight places after ErrorFromServer at 4.
        /// </summary>
        ErrorFromServerGone,

        SorryUnableToLogInAtThisTime,

        ThisUserIsNoLongerAvailableInYourOrganization,

        SorryWeWereUnableToUpdateYourPassword,

        SomeThingHasGoneWrong,

        Oops,

        YouHaveNoAppsPleaseContactYourCompanyAdminToGainAccess,
        
        PleaseSelectAnOptionFromTheList
    }
}
