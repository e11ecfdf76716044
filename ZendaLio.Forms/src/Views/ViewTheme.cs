/*
 * Theme choices for views; Default is zero, so unset values use it.
 */
namespace ZendaLio.Forms.Views
{
    public enum ViewTheme
    {
        Default,
        Light,
        Dark,
    }
}
