using System.ComponentModel.DataAnnotations;

namespace ZendaLio.Portable.Models.Planner.Occurrences
{
    /// <summary>
    /// Used for occurrences which span over a period of time, for which
    /// they can be further configured down into timeslots
    /// </summary>
    public interface IConfigurableOccurrence : IOccurrence
    {
        /// <summary>
        /// In minutes
        /// </summary>
        [Required]
        int IntervalInMinutes { get; init; }
        /// <summary>
        /// Both this and IntervalInMinutes are whole minutes; the init accessors mean the values
        /// are set only at construction.
        /// </summary>
        [Required]
        /// <summary>
        /// In minutes
        /// </summary>
        int MinRequiredPeriodInMinutes { get; init; }
        // Taken from TimeslotsConfiguration type on the API, here
        // for convenience + debugging
        bool HasAvailableSelectionOptions { get; }
    }
}
