using System;
using System.Globalization;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// The item's margin inside the list: the first item gets a wider top margin and the last a
    /// wider bottom margin.
    /// </summary>
    public class ListItemViewModelToInnerMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = value as ListItemViewModel;
            if (item == null)
                return new Thickness(0);

            return new Thickness(0, item.IsFirstItem ? 20 : 10, 0, item.IsLastItem ? 20 : 10);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
