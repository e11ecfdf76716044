/*
 * Holds a title and body pair for a message shown as a response.
 */
namespace ZendaLio.Portable.Models
{
    public class ResponseMessage
    {
        public string Title { get; set; }
        public string Body { get; set; }
    }
}
