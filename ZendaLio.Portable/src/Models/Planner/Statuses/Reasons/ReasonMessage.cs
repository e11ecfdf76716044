/*
 * Immutable title and body pair returned by the reason classes.
 */
namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons;

public record ReasonMessage : IReasonMessage
{
    public string Title { get; init; }
    public string Body { get; init; }
}
