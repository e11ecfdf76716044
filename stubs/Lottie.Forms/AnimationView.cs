// Stand-in for Lottie.Forms (not the real package): the view that a renderer plays a Lottie
// animation in. It holds what the app sets; no renderer draws here, so nothing plays.
using Xamarin.Forms;

namespace Lottie.Forms
{
    public enum RepeatMode
    {
        Reverse,
        Infinite
    }

    public class AnimationView : View
    {
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(object), typeof(AnimationView));

        public static readonly BindableProperty AutoPlayProperty =
            BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(AnimationView), true);

        public static readonly BindableProperty CacheCompositionProperty =
            BindableProperty.Create(nameof(CacheComposition), typeof(bool), typeof(AnimationView), true);

        public static readonly BindableProperty RepeatModeProperty =
            BindableProperty.Create(nameof(RepeatMode), typeof(RepeatMode), typeof(AnimationView), RepeatMode.Infinite);

        /// <summary>
        /// The animation: an asset name, a JSON string or a stream.
        /// </summary>
        public object Animation
        {
            get => GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        public bool AutoPlay
        {
            get => (bool)GetValue(AutoPlayProperty);
            set => SetValue(AutoPlayProperty, value);
        }

        public bool CacheComposition
        {
            get => (bool)GetValue(CacheCompositionProperty);
            set => SetValue(CacheCompositionProperty, value);
        }

        public RepeatMode RepeatMode
        {
            get => (RepeatMode)GetValue(RepeatModeProperty);
            set => SetValue(RepeatModeProperty, value);
        }

        /// <summary>
        /// Asks the renderer to play the animation; there is none here.
        /// </summary>
        public void PlayAnimation()
        {
        }
    }
}
