/*
 * Pairs an acknowledgement status with an acknowledgement type and holds nothing else.
 */
namespace ZendaLio.Portable.Models.Acknowledgements
{
    public sealed class AcknowledgmentBatchResource
    {
        public AcknowledgementStatus Status { get; set; }
        public AcknowledgementType Type { get; set; }
    }
}
