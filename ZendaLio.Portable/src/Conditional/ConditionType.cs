/*
 * Lists the comparison kinds a condition can apply, plus None.
 */
namespace ZendaLio.Portable.Conditional
{
    public enum ConditionType
    {
        None,
        Equal,
        NotEqual,
        GreaterThan,
        LessThan
    }
}
