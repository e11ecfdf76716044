/*
 * Enumerates thirty-seven members numbered 0 to 36 in declaration order;
 * SearchPlaceHolderShortConcat is 0 and the default, and adding a member anywhere but the end
 * renumbers those after it.
 */
namespace ZendaLio.Portable.Localisation
{
    public enum Search
    {
        SearchPlaceHolderShortConcat,
        
        SearchPlaceHolderConcat,
        
        SearchPlaceHolder,
        
        /// <summary>
        /// Date-range members run from AllTime 3 through LastYear 8.
        /// </summary>
        AllTime,
        
        Last7Days,
        
        Last30Days,
        
        Last6Months,
        
        ThisYear,
        
        LastYear,
        
        /// <summary>
        /// Media-type members run from ImagesOnly 9 to WebOnly 13.
        /// </summary>
        ImagesOnly,
        
        VideosOnly,
        
        FilesOnly,
        
        AudioOnly,
        
        WebOnly,
        
        FoundIn,

        FoundInConcat,

        FoundInPlacesConcat,

        PublishedDate,

        Published,
        
        PublishedConcat,
        
        Languages,

        Type,

        ContentType,

        Results,
        
        ResultsConcat,
        
        WebLink,
        
        OneResult,

        Default,
        
        AppDefault,

        Rules,
        
        SearchTitlesOnly,
        
        TitleMatch,

        NoResultsFound,

        DateFilterExplanatory,

        ContentFilterExplanatory,

        LanguageFilterExplanatory,

        RulesFilterExplanatory
    }
}
