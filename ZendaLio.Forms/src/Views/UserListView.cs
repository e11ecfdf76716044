using System.Windows.Input;
using ZendaLio.Forms.Extensions;
using ZendaLio.Forms.Views.ViewCells;
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Paged list of users (for example who liked a post). It binds to its context's
    /// ItemViewModels, runs LoadMoreItemsCommand when the last row appears, and opens a tapped
    /// user's contact card.
    /// </summary>
    public class UserListView : NoHighlightListView
    {
        public static readonly BindableProperty LoadMoreItemsCommandProperty =
            BindableProperty.Create(nameof(LoadMoreItemsCommand), typeof(ICommand), typeof(UserListView));

        public ICommand LoadMoreItemsCommand
        {
            get => (ICommand)GetValue(LoadMoreItemsCommandProperty);
            set => SetValue(LoadMoreItemsCommandProperty, value);
        }

        public UserListView() : base(ListViewCachingStrategy.RecycleElement)
        {
            SeparatorVisibility = SeparatorVisibility.None;
            RowHeight = 64;
            ItemTemplate = new DataTemplate(typeof(UserViewCell));
            this.SetBinding(ItemsSourceProperty, "ItemViewModels");
            this.SetBinding(LoadMoreItemsCommandProperty, "LoadMoreItemsCommand");
            this.LoadsMoreAtLastRow(() => LoadMoreItemsCommand);
            ItemTapped += (sender, e) => (BindingContext as UserListViewModel)?.NavigateToContactCommand.Execute(e.Item);
        }
    }
}
