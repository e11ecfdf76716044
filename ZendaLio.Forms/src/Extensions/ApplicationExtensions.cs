using Xamarin.Forms;
using ZendaLio.Forms.Views;

namespace ZendaLio.Forms.Extensions
{
    public static class ApplicationExtensions
    {
        /// <summary>
        /// The URL of the content on screen: that of the details page on top of the app's detail
        /// stack, or of the one pushed on the main navigation page; null when no content shows.
        /// </summary>
        public static string GetContentUrl(this Application application)
        {
            var mainPage = application?.MainPage;
            var navigationPage = (mainPage as MasterDetailPage)?.Detail as NavigationPage ?? mainPage as NavigationPage;

            return (navigationPage?.CurrentPage as AppDetailsPage)?.ViewModel?.ContentUrl;
        }
    }
}
