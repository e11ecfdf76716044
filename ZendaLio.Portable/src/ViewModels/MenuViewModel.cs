using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// The app's main menu. Choosing an entry marks it as the only selected one; the shell then
    /// shows the content at its Url.
    /// </summary>
    public class MenuViewModel : BaseViewModel
    {
        private RangeObservableCollection<MenuListItemViewModel> _menuItems = new RangeObservableCollection<MenuListItemViewModel>();
        private MenuListItemViewModel _selectedItem;

        public RangeObservableCollection<MenuListItemViewModel> MenuItems
        {
            get => _menuItems;
            set => SetProperty(ref _menuItems, value);
        }

        public MenuListItemViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                foreach (var item in MenuItems)
                    item.Selected = item == value;
                SetProperty(ref _selectedItem, value);
            }
        }

        /// <summary>
        /// Replaces the entries with the app's menu; the entry the server marks as selected is
        /// selected without raising SelectedItem, so the shell keeps its current page.
        /// </summary>
        public void SetMenu(IEnumerable<ListItem> menu)
        {
            var items = (menu ?? Enumerable.Empty<ListItem>()).Select(i => new MenuListItemViewModel
            {
                Title = i.Title,
                Url = i.Url,
                Selected = i.Selected
            }).ToList();

            MenuItems = new RangeObservableCollection<MenuListItemViewModel>(items);
            _selectedItem = items.FirstOrDefault(i => i.Selected);
        }
    }
}
