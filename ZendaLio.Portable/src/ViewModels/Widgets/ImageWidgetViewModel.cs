/*
 * Holds an image and its caption for an image widget; both setters go through SetProperty so
 * bindings see each change.
 */
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels.Widgets
{
    public class ImageWidgetViewModel : WidgetViewModel
    {
        private Image _image;
        private string _caption;

        public string Caption
        {
            get => _caption;
            set => SetProperty(ref _caption, value);
        }

        public Image Image
        {
            get => _image;
            set => SetProperty(ref _image, value);
        }
    }
}
