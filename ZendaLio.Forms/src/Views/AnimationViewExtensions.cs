using Lottie.Forms;

namespace ZendaLio.Forms.Views
{
    public static class AnimationViewExtensions
    {
        /// <summary>
        /// Sets the animation to the app's Lottie file of that name,
        /// "lottieanimations/{name}/data.json".
        /// </summary>
        public static AnimationView LoadAnimationByName(this AnimationView animationView, string name)
        {
            animationView.Animation = $"lottieanimations/{name}/data.json";
            return animationView;
        }
    }
}
