/*
 * A VideoView subclass that adds three bindable bool flags describing the preview player's state:
 * playing, live and cleaned up.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    public class PreviewVideoView : VideoView
    {
        /// <summary>
        /// Each flag defaults to false and is registered with OneWay binding, so values flow from
        /// the bound source into the view.
        /// </summary>
        public static readonly BindableProperty IsPlayingProperty =
            BindableProperty.Create(nameof(IsPlaying), typeof(bool), typeof(VideoView), default(bool), BindingMode.OneWay);

        public static readonly BindableProperty IsLiveProperty =
            BindableProperty.Create(nameof(IsLive), typeof(bool), typeof(VideoView), default(bool), BindingMode.OneWay);

        public static readonly BindableProperty IsCleanedUpProperty =
            BindableProperty.Create(nameof(IsCleanedUp), typeof(bool), typeof(VideoView), false, BindingMode.OneWay);

        /// <summary>
        /// The getter can cast straight to bool because the property is created with a bool
        /// default.
        /// </summary>
        public bool IsPlaying
        {
            get => (bool)GetValue(IsPlayingProperty);
            set => SetValue(IsPlayingProperty, value);
        }

        public bool IsLive
        {
            get => (bool)GetValue(IsLiveProperty);
            set => SetValue(IsLiveProperty, value);
        }

        public bool IsCleanedUp
        {
            get => (bool)GetValue(IsCleanedUpProperty);
            set => SetValue(IsCleanedUpProperty, value);
        }
    }
}
