/*
 * Content item for an acknowledgement prompt, marked with a Json.NET object title of
 * Acknowledgement. It holds the banner, button and toggle texts and icons alongside the
 * acknowledgement's status and type.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models
{
    [JsonObject(Title = "Acknowledgement")]
    public class AcknowledgementContent : Content
    {
        public string ButtonText {  get; set; }
        public string BannerIcon { get; set; }
        public string BannerText {  get; set; }
        public string ToggleButtonText { get; set; }
        public string ToggleLabelText { get; set; }
        public string ToggleIconSource { get; set; }

        public AcknowledgementStatus AcknowledgementStatus { get; set; }
        public AcknowledgementType AcknowledgementType { get; set; }
    }
}
