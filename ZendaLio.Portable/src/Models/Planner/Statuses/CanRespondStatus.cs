/*
 * Whether a response can be given, with reasons why not; Unknown is the default.
 */
namespace ZendaLio.Portable.Models.Planner.Statuses
{
    public enum CanRespondStatus
    {
        Unknown,
        OK,
        ImmutableResponse,
        EventStarted,
        EventFinished
    }
}
