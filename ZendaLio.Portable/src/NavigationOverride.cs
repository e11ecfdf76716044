/*
 * Navigation override choices: none, force main, or force push.
 */
namespace ZendaLio.Portable
{
    public enum NavigationOverride
    {
        None,
        ForceMain,
        ForcePush
    }
}
