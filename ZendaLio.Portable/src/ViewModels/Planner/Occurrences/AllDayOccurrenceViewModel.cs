/*
 * Shows an all-day occurrence whose time range text is the localized all-day label, fixed in the
 * constructor.
 */
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Planner.Occurrences
{
    using General = ZendaLio.Portable.Localisation.General;
    public sealed class AllDayOccurrenceViewModel : BaseOccurrenceViewModel<AllDayOccurrenceNavParams>
    {
        public AllDayOccurrenceViewModel(ILocalisationStore localisationStore)
        {
            TimeRange = localisationStore.Get(General.AllDay);
        }

        /// <summary>
        /// The navigation parameters carry nothing this screen needs, so Init leaves everything as
        /// it is.
        /// </summary>
        public override void Init(AllDayOccurrenceNavParams navigationParams)
        {
        }
    }
}
