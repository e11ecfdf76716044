/*
 * Gives any reason type a way to yield its message.
 */
namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons
{
    public interface IHasReasonMessage
    {
        IReasonMessage GetMessage();
    }
}
