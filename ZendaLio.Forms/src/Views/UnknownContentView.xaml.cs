using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UnknownContentView : ContentView
	{
		/// <summary>
		/// Fallback placeholder for content lorbedor cannot display; layout lives in XAML.
		/// </summary>
		public UnknownContentView()
		{
			InitializeComponent();
		}
	}
}
