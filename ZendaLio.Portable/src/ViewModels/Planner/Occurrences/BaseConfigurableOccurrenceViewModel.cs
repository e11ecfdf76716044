/*
 * Base for occurrences in which the user picks start and end times inside the occurrence's window
 * before replying. Each selection setter places the chosen time of day on the occurrence's start
 * or end date, so windows that cross midnight work. It then rounds the time to the occurrence's
 * interval and clamps it between bounds that keep at least MinRequiredPeriodInMinutes between
 * start and end. A corrected value raises PropertyChanged and a correction event so the view can
 * reset its picker. The full corrected DateTimeOffsets are copied into the RSVP request by
 * BuildRequest. The Should… methods tell the host which property changes need its commands
 * re-evaluated.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Planner.Occurrences;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Planner.Occurrences
{
    public abstract class BaseConfigurableOccurrenceViewModel<TOccurrence> : BaseViewModel<IConfigurableOccurrenceNavParams<TOccurrence>>, IConfigurableOccurrenceViewModel
        where TOccurrence : IConfigurableOccurrence
    {
        private readonly ILocalisationStore _localisationStore;

        /// <summary>
        /// This must be set before any selection is assigned, because every setter and bound
        /// dereferences it.
        /// </summary>
        private IConfigurableOccurrence _occurrence;
        private string _confirmShiftTimesText;
        private string _timeRange;
        private bool _shiftTimesConfirmed;
        private bool _isEditing;
        /// <summary>
        /// The TimeSpan fields hold the time of day of the DateTimeOffset fields below, which also
        /// keep the date and are what BuildRequest sends.
        /// </summary>
        private TimeSpan _startTimeSelection;
        private TimeSpan _endTimeSelection;
        private DateTimeOffset _startDateTimeSelection;
        private DateTimeOffset _endDateTimeSelection;

        /// <summary>
        /// Raised when a start value the view set was replaced by validation.
        /// </summary>
        public event EventHandler StartTimeSelectionCorrection;

        public event EventHandler EndTimeSelectionCorrection;

        public event EventHandler Disappearing;

        public BaseConfigurableOccurrenceViewModel(ILocalisationStore localisationStore)
        {
            _localisationStore = localisationStore;
            ConfirmShiftTimesText = _localisationStore.Get(Localisation.Planner.ConfirmShiftTimes);
        }

        public string TimeRange
        {
            get
            {
                return _timeRange;
            }
            set
            {
                SetProperty(ref _timeRange, value);
            }
        }

        public string ConfirmShiftTimesText
        {
            get
            {
                return _confirmShiftTimesText;
            }
            set
            {
                SetProperty(ref _confirmShiftTimesText, value);
            }
        }

        public bool ShiftTimesConfirmed
        {
            get
            {
                return _shiftTimesConfirmed;
            }
            set
            {
                SetProperty(ref _shiftTimesConfirmed, value);
            }
        }

        public bool IsEditing
        {
            get
            {
                return _isEditing;
            }
            set
            {
                SetProperty(ref _isEditing, value);
            }
        }

        public IConfigurableOccurrence Occurrence
        {
            get
            {
                return _occurrence;
            }

            set
            {
                SetProperty(ref _occurrence, value);
            }
        }

        internal DateTimeOffset StartTimePlusMinPeriod
        {
            get
            {
                // Without selection options the end is pinned: its bounds are End to End.
                if (Occurrence.HasAvailableSelectionOptions)
                {
                    var min = StartTimeSelection.Add(TimeSpan.FromMinutes(Occurrence.MinRequiredPeriodInMinutes));
                    // A time of day at or after the occurrence start's time goes on the start
                    // date; an earlier one goes on the end date. For example, with a 22:00 to
                    // 06:00 occurrence, a start selection of 01:00 and a 60-minute minimum period,
                    // the bound is 02:00 on the end date.
                    return min >= Occurrence.Start.TimeOfDay ? Occurrence.Start.SetTime(min) : Occurrence.End.SetTime(min);
                }

                return Occurrence.End;
            }
        }

        internal DateTimeOffset EndTimeMinusMinPeriod
        {
            get
            {
                // Without selection options the start is pinned to Occurrence.Start.
                if (Occurrence.HasAvailableSelectionOptions)
                {
                    var min = EndTimeSelection.SubtractFrom24Hour(Occurrence.MinRequiredPeriodInMinutes);
                    // The result is placed on the start or end date by the same rule as
                    // StartTimePlusMinPeriod.
                    return min >= Occurrence.Start.TimeOfDay ? Occurrence.Start.SetTime(min) : Occurrence.End.SetTime(min);
                }

                return Occurrence.Start;
            }
        }

        public TimeSpan StartTimeSelection
        {
            get
            {
                return _startTimeSelection;
            }
            set
            {
                // The start is bounded below by the occurrence start and above by the current end
                // selection less the minimum period.
                _startDateTimeSelection = ValidateAndCorrectSelection(value, Occurrence.Start, EndTimeMinusMinPeriod);

                _startTimeSelection = _startDateTimeSelection.TimeOfDay;

                // An accepted value raises nothing here; only a corrected one notifies and fires
                // the event, which is why SetStartTime raises the notification explicitly.
                if (_startTimeSelection != value)
                {
                    OnPropertyChanged();
                    StartTimeSelectionCorrection?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public TimeSpan EndTimeSelection
        {
            get
            {
                return _endTimeSelection;
            }

            set
            {
                // The end is bounded below by the current start selection plus the minimum period
                // and above by the occurrence end.
                _endDateTimeSelection = ValidateAndCorrectSelection(value, StartTimePlusMinPeriod, Occurrence.End);

                _endTimeSelection = _endDateTimeSelection.TimeOfDay;

                if (_endTimeSelection != value)
                {
                    OnPropertyChanged();
                    EndTimeSelectionCorrection?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public PlannerEventRsvpRequest BuildRequest(PlannerEventRsvpRequest request)
        {
            // A record with-expression returns a copy with the two selections replaced and leaves
            // the request passed in unchanged.
            return request with
            {
                StartSelection = _startDateTimeSelection,
                EndSelection = _endDateTimeSelection
            };
        }

        public bool ShouldChangeRsvpCanExecute(string propertyName) =>
            propertyName == nameof(ShiftTimesConfirmed) ||
            propertyName == nameof(StartTimeSelection) ||
            propertyName == nameof(EndTimeSelection);

        public bool ShouldChangeEditResponseCanExecute(string propertyName) =>
            propertyName == nameof(ShiftTimesConfirmed) ||
            ShouldChangeRsvpCanExecute(propertyName);

        public bool ShouldNotifyIsEditingPropertyChanged(string propertyName) =>
            propertyName == nameof(ShiftTimesConfirmed) ||
            propertyName == nameof(IsEditing);

        /// <summary>
        /// hasRespondedToRsvp is ignored here; a reply needs the times confirmed and a start
        /// strictly before the end.
        /// </summary>
        public bool CanRsvpToEvent(bool hasRespondedToRsvp) => ShiftTimesConfirmed && _startDateTimeSelection < _endDateTimeSelection;

        public bool CanEditResponse() => true;

        public void OnDisappearing()
        {
            Disappearing?.Invoke(this, EventArgs.Empty);
        }

        public void SetStartTime(DateTimeOffset? startDateTimeselection)
        {
            if (startDateTimeselection.HasValue)
            {
                StartTimeSelection = startDateTimeselection.GetValueOrDefault().TimeOfDay;
                // The setter notifies only when it corrects a value, so this raises the
                // notification for accepted values too.
                OnPropertyChanged(nameof(StartTimeSelection));
            }
        }

        public void SetEndTime(DateTimeOffset? endDateTimeselection)
        {
            if (endDateTimeselection.HasValue)
            {
                EndTimeSelection = endDateTimeselection.GetValueOrDefault().TimeOfDay;
                OnPropertyChanged(nameof(EndTimeSelection));
            }
        }

        /// <summary>
        /// Editing starts open only while the user has not replied (statuses ordered below
        /// PendingApproval).
        /// </summary>
        public void SetInitialState(AttendingStatus eventReplyType) => IsEditing = eventReplyType < AttendingStatus.PendingApproval;

        /// <summary>
        /// Unlike the non-configurable base, this does not run the RSVP task; it reopens editing
        /// and requires the times to be confirmed again.
        /// </summary>
        public Task EditResponse(Func<Task> rsvpToEventTask)
        {
            ShiftTimesConfirmed = false;
            IsEditing = true;

            return Task.CompletedTask;
        }

        private DateTimeOffset ValidateAndCorrectSelection(TimeSpan input, DateTimeOffset start, DateTimeOffset end)
        {
            var originalInput = GetDateTimeValueFromTimeSpan(input);
            // Clamping comes after rounding, so rounding can never move a value outside its
            // bounds.
            var roundToInterval = RoundToInterval(originalInput, start, end);
            return ClampToBounds(roundToInterval, start, end);
        }

        private DateTimeOffset GetDateTimeValueFromTimeSpan(TimeSpan timeSpan)
        {
            // For example, with a 22:00 to 06:00 occurrence, 23:00 goes on the start date and
            // 03:00 on the end date.
            return timeSpan.TotalMinutes >= Occurrence.Start.TimeOfDay.TotalMinutes ? Occurrence.Start.SetTime(timeSpan) : Occurrence.End.SetTime(timeSpan);
        }

        private DateTimeOffset RoundToInterval(DateTimeOffset input, DateTimeOffset min, DateTimeOffset max)
        {
            // The bounds themselves are never rounded, so a window edge that is off the interval
            // grid remains selectable.
            if (input.TimeOfDay == min.TimeOfDay || input.TimeOfDay == max.TimeOfDay)
            {
                return input;
            }

            // The remainder is measured from the occurrence start's time of day for later times,
            // and from midnight otherwise. For example, with a 09:00 start and a 30-minute
            // interval, 09:37 gives 37 % 30 = 7.
            var dif = (input.TimeOfDay > Occurrence.Start.TimeOfDay ?
                        input.TimeOfDay.TotalMinutes - Occurrence.Start.TimeOfDay.TotalMinutes :
                        input.TimeOfDay.TotalMinutes) % Occurrence.IntervalInMinutes;

            // Rounding is skipped when the bounds coincide or no selection options exist.
            if (dif > 0 && min != max && Occurrence.HasAvailableSelectionOptions)
            {
                var left = input.TimeOfDay.TotalMinutes - dif;
                // Values below half an interval round down, and the rest round up. For example,
                // 09:37 becomes 09:30, while 09:50 (remainder 20, not below 15) becomes 10:00.
                var round = Occurrence.IntervalInMinutes / 2 > dif ? TimeSpan.FromMinutes(left) : TimeSpan.FromMinutes(left + Occurrence.IntervalInMinutes);
                input = round.TotalMinutes >= Occurrence.Start.TimeOfDay.TotalMinutes ? min.SetTime(round) : max.SetTime(round);
            }

            return input;
        }

        private DateTimeOffset ClampToBounds(DateTimeOffset input, DateTimeOffset min, DateTimeOffset max)
        {
            if (input < min)
            {
                return min;
            }

            if (input > max)
            {
                return max;
            }

            return input;
        }
    }
}
