using ZendaLio.Portable.Serialization;

namespace ZendaLio.Portable.Models.Planner
{
    /// <summary>
    /// Base properties for event resources.
    /// </summary>
    public record EventResource
    {
        /// <summary>
        /// Database identifier of the resource.
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// Event title.
        /// </summary>
        public string Title { get; init; }
    }
}
