namespace ZendaLio.Portable.Models.Notification
{
    /// <summary>
    /// A record of a resource link.
    /// </summary>
    /// <remarks>This is an API based endpoint, since we do not return an explicit URL, we intentionally separate the methods and would therefor be determined as a violation.</remarks>
    public sealed record NotificationLinkResource : LinkResource
    {
        /// <summary>
        /// Gets the json body if the endpoint is an API, that is in static case, POST endpoint.
        /// </summary>
        /// <value>
        /// The JSON body if the endpoint is an API.
        /// </value>
        public NotificationReadResource HttpBody { get; init; }
    }
}
