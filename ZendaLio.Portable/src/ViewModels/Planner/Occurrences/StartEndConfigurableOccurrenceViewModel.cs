/*
 * Sets up a configurable occurrence with start and end times. Init stores the occurrence, sets the
 * start and then the end selection through the base class's validating setters, and builds "start
 * - end" text with short time formatting.
 */
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models.Planner.Occurrences;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Planner.Occurrences
{
    public sealed class StartEndConfigurableOccurrenceViewModel : BaseConfigurableOccurrenceViewModel<StartEndConfigurableOccurrence>
    {
        public StartEndConfigurableOccurrenceViewModel(ILocalisationStore localisationStore)
            : base(localisationStore)
        {
        }

        public override void Init(IConfigurableOccurrenceNavParams<StartEndConfigurableOccurrence> navParams)
        {
            Occurrence = navParams.Occurrence;
            // Occurrence must be assigned before this step, because the selection setters and
            // their bounds dereference it.
            StartTimeSelection = Occurrence.Start.TimeOfDay;
            EndTimeSelection = Occurrence.End.TimeOfDay;
            TimeRange = navParams.Occurrence?.Start.ToShortTimeString() + " - " + navParams.Occurrence?.End.ToShortTimeString();
        }
    }
}
