/*
 * Carries a single flag saying whether an acknowledgement is confirmed.
 */
namespace ZendaLio.Portable.Models
{
    public class AcknowledgmentPutResource
    {
        public bool Confirmed { get; set; }
    }
}
