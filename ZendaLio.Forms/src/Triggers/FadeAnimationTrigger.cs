using Xamarin.Forms;

namespace ZendaLio.Forms.Triggers
{
    /// <summary>
    /// A trigger action that sets the element's opacity to FadeFrom and fades it to FadeTo.
    /// </summary>
    public class FadeAnimationTrigger : TriggerAction<VisualElement>
    {
        public double FadeFrom { get; set; }

        public double FadeTo { get; set; } = 1;

        public uint Length { get; set; } = 250;

        protected override void Invoke(VisualElement sender)
        {
            sender.Opacity = FadeFrom;
            sender.FadeTo(FadeTo, Length);
        }
    }
}
