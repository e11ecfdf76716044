/*
 * Names three values: None is 0 and the default, Show 1, Enable 2.
 */
namespace ZendaLio.Portable.Conditional
{
    public enum RuleType
    {
        None,
        Show,
        Enable
    }
}
