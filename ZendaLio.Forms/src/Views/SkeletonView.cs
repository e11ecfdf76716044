using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Placeholder shown while a list loads: it holds a view shaped like the real row and pulses
    /// its opacity between StartAnimation and EndAnimation.
    /// </summary>
    public class SkeletonView : ContentView
    {
        const string AnimationName = "SkeletonPulse";

        public SkeletonView()
        {
            InputTransparent = true;
        }

        public SkeletonView(View content) : this()
        {
            Content = content;
        }

        public void StartAnimation()
        {
            var pulse = new Animation
            {
                { 0, 0.5, new Animation(v => Opacity = v, 1, 0.4) },
                { 0.5, 1, new Animation(v => Opacity = v, 0.4, 1) }
            };
            pulse.Commit(this, AnimationName, length: 1200, repeat: () => true);
        }

        public void EndAnimation()
        {
            this.AbortAnimation(AnimationName);
            Opacity = 1;
        }
    }
}
