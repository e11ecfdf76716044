/*
 * Content item that holds the labels for an acknowledgement's button, banner, toggle and toggle
 * label, with its status and type. The JsonObject attribute gives it the title Acknowledgement.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models.Acknowledgements
{
    [JsonObject(Title = "Acknowledgement")]
    public sealed class AcknowledgementContent : Content
    {
        public string ButtonText { get; set; }
        public string BannerText { get; set; }
        public string ToggleButtonText { get; set; }
        public string ToggleLabelText { get; set; }
        public AcknowledgementStatus AcknowledgementStatus { get; set; }
        public AcknowledgementType AcknowledgementType { get; set; }
    }
}
