/*
 * Shows or hides the status bar by flag.
 */
namespace ZendaLio.Portable.Services
{
    public interface IHideStatusBarService
    {
        void HideStatusBar(bool hideStatusBar);
    }
}
