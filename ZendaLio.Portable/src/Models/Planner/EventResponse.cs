using System;
using ZendaLio.Portable.Serialization;

namespace ZendaLio.Portable.Models.Planner
{
    /// <summary>
    /// An event response to invitation or coordinated by another user.
    /// </summary>
    public sealed record EventResponse : VisibleEventResource
    {
        /// <summary>
        /// Event description text; can contain markup elements.
        /// Only present in an event response.
        /// </summary>
        public string Description { get; init; }

        /// <summary>
        /// Public details about the user who coordinated the
        /// event.
        /// </summary>
        public AuthorInfo AuthorInfo { get; init; }

        /// <summary>
        /// The relative or absolute <see cref="DateTimeOffset"/>
        /// representing the date the resource was created.
        /// </summary>
        public DateTimeOffset CreatedDate { get; init; }

        /// <summary>
        /// Indicates whether the coordinator of the event allows
        /// attendees to update their attendance to the event.
        /// </summary>
        public bool AllowAttendeesResponseUpdates { get; init; }
    }
}
