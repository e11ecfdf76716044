using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// A branded page: the colour of the title bar above it is set with the page.
    /// </summary>
    public class TABContentPage : ContentPage, IHasTitleBarColour
    {
        public static readonly BindableProperty TitleBarColorProperty = BindableProperty.Create(nameof(TitleBarColor), typeof(string), typeof(TABContentPage), null);

        public string TitleBarColor
        {
            get => (string)GetValue(TitleBarColorProperty);
            set => SetValue(TitleBarColorProperty, value);
        }
    }
}
