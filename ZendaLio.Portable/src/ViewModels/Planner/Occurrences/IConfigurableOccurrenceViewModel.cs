/*
 * Extends an occurrence with editable start and end times. It adds events raised when either
 * selection is corrected, and a shift-time confirmation text and flag.
 */
using System;
namespace ZendaLio.Portable.ViewModels.Planner.Occurrences
{
    public interface IConfigurableOccurrenceViewModel : IOccurrenceViewModel
    {
        event EventHandler StartTimeSelectionCorrection;
        event EventHandler EndTimeSelectionCorrection;

        TimeSpan StartTimeSelection { get; set; }
        TimeSpan EndTimeSelection { get; set; }
        string ConfirmShiftTimesText { get; set; }
        bool ShiftTimesConfirmed { get; set; }
    }
}
