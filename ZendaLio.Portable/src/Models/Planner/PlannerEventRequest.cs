/*
 * Identifies a single planner event by its integer Id.
 */
namespace ZendaLio.Portable.Models.Planner
{
    public record PlannerEventRequest
    {
        public int Id { get; init; }
    }
}
