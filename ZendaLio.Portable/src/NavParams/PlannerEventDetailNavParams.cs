namespace ZendaLio.Portable.NavParams;

/// <summary>
/// This record is used for navigating to the planner event detail for specific event.
/// </summary>
public sealed record PlannerEventDetailNavParams
    : INavParams
{
    /// <summary>
    /// Gets a value for the ID of event for which we will display detail.
    /// </summary>
    public int EventId { get; init; }

    /// <summary>
    /// This prevents the user from accessing the protected parameterless constructor except through other constructors:
    /// https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/compiler-messages/cs7036.
    /// </summary>
    /// It has to be protected as the record types that inherit from this type don't technically have a parameterless
    /// constructor either, but we would still not want to use this constructor outside of the inheritance chain, yet
    /// the inheriting records does require it to exist.
    /// See discussion here: https://github.com/dotnet/roslyn/issues/8071.
    private PlannerEventDetailNavParams(PlannerEventDetailNavParams original) =>
        EventId = original.EventId;

    /// <summary>
    /// Initializes a new instance of the <see cref="PlannerEventDetailNavParams"/>.
    /// This ctor is required to be public for deserialization of the derived type to work.
    /// </summary>
    public PlannerEventDetailNavParams()
    {
    }
}
