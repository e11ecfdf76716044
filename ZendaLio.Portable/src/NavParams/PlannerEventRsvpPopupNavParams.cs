using ZendaLio.Portable.ViewModels.Planner.Occurrences;

namespace ZendaLio.Portable.NavParams;

/// <summary>
/// This record is used for navigating to the planner event RSVP popup.
/// </summary>
public record PlannerEventRsvpPopupNavParams
    : INavParams
{
    /// <summary>
    /// Gets a value for the ID of event that must be responded to.
    /// </summary>
    public int EventId { get; init; }

    /// <summary>
    /// Gets a value for the occurrence view model of the event to be RSVP'd.
    /// </summary>
    public IOccurrenceViewModel OccurrenceViewModel { get; init; }

    /// <summary>
    /// This prevents the user from accessing the protected parameterless constructor except through other constructors:
    /// https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/compiler-messages/cs7036.
    /// </summary>
    /// It has to be protected as the record types that inherit from this type don't technically have a parameterless
    /// constructor either, but we would still not want to use this constructor outside of the inheritance chain, yet
    /// the inheriting records does require it to exist.
    /// See discussion here: https://github.com/dotnet/roslyn/issues/8071.
    protected PlannerEventRsvpPopupNavParams(PlannerEventRsvpPopupNavParams original)
    {
        // Both values must be copied here for `with` expressions to keep them. OccurrenceViewModel
        // copies only the reference, so the original and every copy share one view model instance.
        // Changes made through either are visible to both.
        EventId = original.EventId;
        OccurrenceViewModel = original.OccurrenceViewModel;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PlannerEventRsvpPopupNavParams"/>.
    /// This ctor is required to be public for deserialization of the derived type to work.
    /// </summary>
    public PlannerEventRsvpPopupNavParams()
    {
    }
}
