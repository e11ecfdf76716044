using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// A trigger action that moves the element to EndPoint over Length milliseconds. The move is
    /// queued on the main thread, so it starts after the trigger's setters have been applied.
    /// </summary>
    public class DelayedTranslateAction : TriggerAction<VisualElement>
    {
        public Easing Easing { get; set; } = Easing.Linear;

        public uint Length { get; set; } = 250;

        public Point EndPoint { get; set; }

        protected override void Invoke(VisualElement sender)
        {
            Device.BeginInvokeOnMainThread(() => sender.TranslateTo(EndPoint.X, EndPoint.Y, Length, Easing));
        }
    }
}
