/*
 * Mutable reason message that also carries an error count with its title and body.
 */
namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons;

public class SummaryReasonMessage : IReasonMessage
{
    public string Body { get; set; }
    public string Title { get; set; }

    public int ErrorCount { get; set; }
}
