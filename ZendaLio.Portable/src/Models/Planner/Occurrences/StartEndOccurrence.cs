namespace ZendaLio.Portable.Models.Planner.Occurrences
{
    using ZendaLio.Portable.NavParams;
    using ZendaLio.Portable.ViewModels.Planner.Occurrences;

    /// <summary>
    /// A class that represents an <see cref="IOccurrence"/> that has a start and end date that is relative to a local or non-local time.
    /// </summary>
    public sealed record StartEndOccurrence : IOccurrence
    {
        /// <summary>
        /// Gets the type of occurrence.
        /// </summary>
        /// <value>
        /// The type of occurrence.
        /// </value>
        public OccurrenceType OccurrenceType => OccurrenceType.StartEnd;

        /// <inheritdoc />
        public DateTimeOffset Start { get; set; }

        /// <inheritdoc />
        public DateTimeOffset End { get; set; }

        /// <inheritdoc />
        public IOccurrenceViewModel GetViewModel(Factories.IViewModelFactory viewModelFactory) =>
            viewModelFactory.CreateViewModel<StartEndOccurrenceViewModel, StartEndOccurrenceNavParams>(
                new StartEndOccurrenceNavParams { Occurrence = this });
    }
}
