/*
 * A XAML-compiled page whose title bar colour follows the app's main page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class AuthorListView : BaseContentPage, IHasTitleBarColour {
		/// <summary>
		/// Null when no application exists or its main page lacks IHasTitleBarColour.
		/// </summary>
		public string TitleBarColor => (Application.Current?.MainPage as IHasTitleBarColour)?.TitleBarColor;

		public AuthorListView ()
		{
			InitializeComponent ();
		}
	}
}
