/*
 * A hypermedia link that gives a target address, its relation and the HTTP method to use.
 */
namespace ZendaLio.Portable.Models
{
    public record LinkResource
    {
        public string Href { get; init; }
        public string Rel { get; init; }
        public string Method { get; init; }
    }
}
