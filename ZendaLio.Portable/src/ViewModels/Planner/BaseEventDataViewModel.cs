/*
 * Turns planner event data into display-ready fields for a view. The toolkit generates observable
 * properties from the fields, and every change passes through OnPropertyChanged. A new Occurrence
 * sets the month name and day at once, then sets the start date, friendly date and time range on
 * the main thread. A new UserEventStatus sets its localised label on the main thread. All
 * user-facing text comes from the localisation store.
 */
using System;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Planner.Occurrences;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Planner
{
    using General = ZendaLio.Portable.Localisation.General;
    public partial class BaseEventDataViewModel : BaseViewModel
    {
        #region Porperties

        [ObservableProperty]
        private string _title;

        [ObservableProperty]
        protected int _id;

        [ObservableProperty]
        private string _startDateFriendly;

        [ObservableProperty]
        private string _timeRange;

        [ObservableProperty]
        private string _userEventStatusText;

        [ObservableProperty]
        private PlannerLocation _location;

        /// <summary>
        /// Setting this drives the month, date and time-range fields computed in OnPropertyChanged.
        /// </summary>
        [ObservableProperty]
        private IOccurrence _occurrence;

        /// <summary>
        /// Holds a copy of Occurrence.Start, written inside the main-thread callback after
        /// Occurrence changes.
        /// </summary>
        [ObservableProperty]
        private DateTimeOffset _occurrenceStartDate;
        [ObservableProperty]
        private AttendingStatus _attendingStatus;

        [ObservableProperty]
        private UserEventStatus _userEventStatus;

        [ObservableProperty]
        private bool _isCancelled;

        [ObservableProperty]
        private string _monthShortName;

        [ObservableProperty]
        private string _monthDay;

        [ObservableProperty]
        private string _calendarColor;

        #endregion
        /// <summary>
        /// Supplies the all-day label and every status label.
        /// </summary>
        private readonly ILocalisationStore _localisationStore;
        /// <summary>
        /// Queues the derived-field updates onto the main thread.
        /// </summary>
        private readonly IMainThreadService _mainThreadService;

        public BaseEventDataViewModel(ILocalisationStore localisationStore, IMainThreadService mainThreadService)
        {
            _localisationStore = localisationStore;

            _mainThreadService = mainThreadService;
        }

        /// <summary>
        /// The generated setters route every property change here, including changes made by the
        /// derived setters below. Those re-entrant calls carry other property names, so they do no
        /// derived work and cannot loop. Each call still queues a main-thread callback.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Occurrence))
            {
                // These two fields are set inline, before the base notification for Occurrence is
                // raised.
                MonthShortName = Occurrence.Start.ToMonthShortNameString();

                MonthDay = Occurrence.Start.ToMonthDayString();
            }

            // The closure captures e, so the queued work checks the property name that triggered
            // this call.
            _mainThreadService.BeginInvokeOnMainThread(() =>
            {
                if (e.PropertyName == nameof(Occurrence))
                {
                    OccurrenceStartDate = Occurrence.Start;

                    StartDateFriendly = Occurrence.Start.ToFriendlyDateString();

                    // For an AllDay occurrence this shows the localised all-day text. Otherwise it
                    // joins the short start and end times, for example 09:00 and 10:30 give "09:00
                    // - 10:30".
                    TimeRange = Occurrence.OccurrenceType != OccurrenceType.AllDay ? $"{Occurrence?.Start.ToShortTimeString()} - {Occurrence?.End.ToShortTimeString()}" : _localisationStore.Get(General.AllDay);
                }
                else if (e.PropertyName == nameof(UserEventStatus))
                {
                    UserEventStatusText = GetTextForUserEventStatus(UserEventStatus);
                }
            });

            // Raises PropertyChanged for the original property through the base class.
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Maps each status to its planner string; Declined maps to the NotAttending key, and
        /// Unknown or any value not listed falls back to the general unknown text.
        /// </summary>
        private string GetTextForUserEventStatus(UserEventStatus eventStatus)
        {
            switch (eventStatus)
            {
                case UserEventStatus.AwaitingStatus:
                    return _localisationStore.Get(Localisation.Planner.AwaitingResponse);
                case UserEventStatus.Full:
                    return _localisationStore.Get(Localisation.Planner.EventFull);
                case UserEventStatus.Attending:
                    return _localisationStore.Get(Localisation.Planner.Attending);
                case UserEventStatus.Declined:
                    return _localisationStore.Get(Localisation.Planner.NotAttending);
                case UserEventStatus.Closed:
                    return _localisationStore.Get(Localisation.Planner.EventClosed);
                case UserEventStatus.Cancelled:
                    return _localisationStore.Get(Localisation.Planner.Cancelled);
                case UserEventStatus.CannotChangeResponse:
                    return _localisationStore.Get(Localisation.Planner.CannotChangeResponse);
                case UserEventStatus.AlreadyAttending:
                    return _localisationStore.Get(Localisation.Planner.AlreadyAttending);
                case UserEventStatus.EventStarted:
                    return _localisationStore.Get(Localisation.Planner.EventStarted);
                case UserEventStatus.EventFinished:
                    return _localisationStore.Get(Localisation.Planner.EventFinished);
                case UserEventStatus.PendingApproval:
                    return _localisationStore.Get(Localisation.Planner.PendingApproval);
                case UserEventStatus.Unknown:
                default:
                    return _localisationStore.Get(General.Unknown);
            }
        }
    }
}
