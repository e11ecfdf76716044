/*
 * A link resource that also carries a body listing notification read ids.
 */
namespace ZendaLio.Portable.Models
{
    public class NotificationLinkResource : LinkResource
    {
        public NotificationReadResource HttpBody { get; set; }
    }
}
