namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// A view that can switch between the default, light and dark form themes.
    /// </summary>
    public interface IThemeable
    {
        void EnableTheme(IThemeable themeable, ViewTheme theme);

        void EnableDefaultTheme();

        void EnableLightTheme();

        void EnableDarkTheme();
    }
}
