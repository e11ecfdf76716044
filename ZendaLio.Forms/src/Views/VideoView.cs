using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Video player view. A renderer plays Source; IsFullscreen follows, and may set, the
    /// full-screen state where CanGoIntoFullScreen allows it.
    /// </summary>
    public class VideoView : MediaView
    {
        public static readonly BindableProperty IsFullscreenProperty =
            BindableProperty.Create(nameof(IsFullscreen), typeof(bool), typeof(VideoView), false, BindingMode.TwoWay);

        public static readonly BindableProperty CanGoIntoFullScreenProperty =
            BindableProperty.Create(nameof(CanGoIntoFullScreen), typeof(bool), typeof(VideoView), true);

        public bool IsFullscreen
        {
            get => (bool)GetValue(IsFullscreenProperty);
            set => SetValue(IsFullscreenProperty, value);
        }

        public bool CanGoIntoFullScreen
        {
            get => (bool)GetValue(CanGoIntoFullScreenProperty);
            set => SetValue(CanGoIntoFullScreenProperty, value);
        }
    }
}
