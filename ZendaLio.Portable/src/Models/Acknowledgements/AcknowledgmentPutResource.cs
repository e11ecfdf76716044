/*
 * Carries a single flag saying whether the acknowledgement is confirmed.
 */
namespace ZendaLio.Portable.Models.Acknowledgements
{
    public sealed class AcknowledgmentPutResource
    {
        public bool Confirmed { get; set; }
    }
}
