/*
 * Ends the app by killing its own process at once.
 */
using System.Diagnostics;

namespace ZendaLio.Portable
{
    public class ProcessAppQuitter : IQuitApps
    {
        public void Quit()
        {
            Process.GetCurrentProcess().Kill();
        }
    }
}
