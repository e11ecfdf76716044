/*
 * Implements the occurrence contract for events without time selection. The selection setters and
 * SetInitialState do nothing, BuildRequest passes the request through unchanged, IsEditing stays
 * false, and every Should… check returns false, so no property change re-evaluates the host's
 * commands. A reply is allowed only while the user has not yet responded.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.NavParams;

namespace ZendaLio.Portable.ViewModels.Planner.Occurrences
{
    public abstract class BaseOccurrenceViewModel<TOccurrenceNavParams> : BaseViewModel<TOccurrenceNavParams>, IOccurrenceViewModel
        where TOccurrenceNavParams : class, IOccurrenceNavParams
    {
        public event EventHandler Disappearing;

        public string TimeRange { get; set; }

        public bool IsEditing => false;

        public PlannerEventRsvpRequest BuildRequest(PlannerEventRsvpRequest request)
        {
            return request;
        }

        public bool CanEditResponse()
        {
            return true;
        }

        public bool CanRsvpToEvent(bool hasRespondedToRsvp)
        {
            return !hasRespondedToRsvp;
        }

        public bool ShouldChangeEditResponseCanExecute(string propertyName) => false;

        public bool ShouldChangeRsvpCanExecute(string propertyName) => false;

        public bool ShouldNotifyIsEditingPropertyChanged(string propertyName) => false;

        public void OnDisappearing()
        {
            Disappearing?.Invoke(this, EventArgs.Empty);
        }

        public void SetEndTime(DateTimeOffset? endTime)
        {
        }

        public void SetStartTime(DateTimeOffset? startTime)
        {
        }

        public void SetInitialState(AttendingStatus eventReplyType)
        {
        }

        public Task EditResponse(Func<Task> rsvpToEventTask)
        {
            // With no times to confirm, editing a response sends the RSVP straight away.
            return rsvpToEventTask();
        }
    }
}
