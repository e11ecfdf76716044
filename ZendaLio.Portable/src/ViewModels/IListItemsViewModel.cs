/*
 * Declares a list's items: a header item, a range observable collection of item view models, a
 * load-more command, the layout, a paging flag, and PropertyChanged.
 */
using System.ComponentModel;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels
{
    public interface IListItemsViewModel<TItemViewModel>
    {
        ListItemViewModel HeaderItem { get; set; }
        event PropertyChangedEventHandler PropertyChanged;
        RangeObservableCollection<TItemViewModel> ItemViewModels { get; set; }
        IChangeableAsyncCommand LoadMoreItemsCommand { get; }
        LayoutType Layout { get; set; }
        bool IsPaging { get; set; }
    }
}
