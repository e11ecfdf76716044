/*
 * A meeting of a fixed type with an optional, reassignable Uri.
 */
namespace ZendaLio.Portable.Models.Planner
{
    public sealed record Meeting
    {
        public MeetingType MeetingType { get; init; }

        public string? Uri { get; set; }
    }
}
