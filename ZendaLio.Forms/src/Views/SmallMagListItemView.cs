using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
	/// <summary>
	/// One tile of the small magazine list; its renderer draws it from the bound ListItemViewModel.
	/// </summary>
	public class SmallMagListItemView : ContentView
	{
	}
}
