/*
 * Enumerates nine members, People 0 (the default) through XPeople 8.
 */
namespace ZendaLio.Portable.Localisation
{
    public enum PeopleDirectory
    {
        People,

        SearchForNameJob,

        NobodyFound,

        SeeXResults,

        ShowingResultFor,

        ShowingXResultsFor,

        NoResultsForX,

        DownloadContact,

        XPeople
    }
}
