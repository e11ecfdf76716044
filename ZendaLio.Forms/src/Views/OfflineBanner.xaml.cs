/*
 * Code-behind for a XAML-defined view that adds no behavior.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
	public partial class OfflineBanner : ContentView
	{
		public OfflineBanner()
		{
			// Builds the elements declared in the paired XAML markup.
			InitializeComponent();
		}
	}
}
