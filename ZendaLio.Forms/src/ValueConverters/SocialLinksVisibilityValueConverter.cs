using System;
using System.Globalization;
using System.Linq;
using ZendaLio.Portable.Models;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
	public class SocialLinksVisibilityValueConverter: IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// True when at least one link can delete, post or report, so the links show. A null or
			// non-array value gives false.
			var links = value as SocialCommentLink[];
			return links != null && links.Any(link => link.IsDelete || link.IsPost || link.IsReport);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
