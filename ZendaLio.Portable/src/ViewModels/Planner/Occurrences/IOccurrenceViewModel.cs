/*
 * Declares one planner occurrence in an RSVP flow. It holds the time range and editing state, and
 * offers checks on whether a changed property should re-evaluate commands or IsEditing. It also
 * builds the RSVP request and sets start, end and the initial attending status.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Planner.Statuses;

namespace ZendaLio.Portable.ViewModels.Planner.Occurrences
{
    public interface IOccurrenceViewModel
    {
        event EventHandler Disappearing;

        string TimeRange { get; set; }
        bool IsEditing { get; }

        /// <summary>
        /// Takes a request and returns one, so the occurrence adds its own details to a request
        /// built elsewhere.
        /// </summary>
        PlannerEventRsvpRequest BuildRequest(PlannerEventRsvpRequest request);
        bool ShouldChangeRsvpCanExecute(string propertyName);
        bool ShouldChangeEditResponseCanExecute(string propertyName);
        bool ShouldNotifyIsEditingPropertyChanged(string propertyName);
        bool CanEditResponse();
        bool CanRsvpToEvent(bool hasRespondedToRsvp);
        void OnDisappearing();

        void SetStartTime(DateTimeOffset? startTime);
        void SetEndTime(DateTimeOffset? endTime);

        /// <summary>
        /// The RSVP post is passed in as a delegate, so the occurrence can run it from inside its
        /// own edit step.
        /// </summary>
        Task EditResponse(Func<Task> rsvpToEvent);
        void SetInitialState(AttendingStatus eventReplyType);
    }
}
