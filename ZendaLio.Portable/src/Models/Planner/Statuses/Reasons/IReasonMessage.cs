/*
 * A message with a title and body, read-only through this interface.
 */
namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons
{
    public interface IReasonMessage
    {
        public string Body { get; }
        public string Title { get; }
    }
}
