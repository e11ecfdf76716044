using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// An audio file: the audio view over the file's source, caption, file name and featured
    /// image, as VideoContentView binds its video view.
    /// </summary>
    public sealed class AudioContentView : ContentView
    {
        public AudioContentView()
        {
            Content = new AudioView { HeightRequest = 200 }
                .Bind(MediaView.SourceProperty, nameof(AudioViewModel.AudioUrl))
                .Bind(MediaView.DescriptionProperty, nameof(AudioViewModel.Caption))
                .Bind(MediaView.FilenameProperty, nameof(AudioViewModel.FileName))
                .Bind(MediaView.FeaturedImageUrlProperty, nameof(AudioViewModel.FeaturedImageUrl));
        }
    }
}
