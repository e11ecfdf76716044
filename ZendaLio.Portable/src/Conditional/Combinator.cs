/*
 * Names three values: None is 0 and the default, And 1, Or 2.
 */
namespace ZendaLio.Portable.Conditional
{
    public enum Combinator
    {
        None,
        And,
        Or
    }
}
