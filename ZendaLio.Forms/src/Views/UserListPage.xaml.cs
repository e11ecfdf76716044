/*
 * Page whose title bar colour is borrowed from the app's main page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserListPage : BaseContentPage, IHasTitleBarColour
    {
        public UserListPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when there is no current application or its main page does not implement
        /// IHasTitleBarColour.
        /// </summary>
        public new string TitleBarColor => (Application.Current?.MainPage as IHasTitleBarColour)?.TitleBarColor;
    }
}
