/*
 * Holds an acknowledgement status together with its acknowledgement type.
 */
namespace ZendaLio.Portable.Models
{
    public class AcknowledgmentBatchResource
    {
        public AcknowledgementStatus Status { get; set; }
        public AcknowledgementType Type { get; set; }
    }
}
