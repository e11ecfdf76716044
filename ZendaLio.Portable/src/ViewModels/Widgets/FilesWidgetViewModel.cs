/*
 * Holds the list of file widgets shown by one files widget, starting with an empty list rather
 * than null.
 */
using System.Collections.Generic;

namespace ZendaLio.Portable.ViewModels.Widgets
{
    public class FilesWidgetViewModel : WidgetViewModel
    {
        private IList<FileWidgetViewModel> _files = new List<FileWidgetViewModel>();

        public IList<FileWidgetViewModel> Files
        {
            get => _files;
            set => SetProperty(ref _files, value);
        }
    }
}
