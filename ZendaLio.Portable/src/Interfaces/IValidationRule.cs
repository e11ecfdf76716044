
/*
 * Checks a T value; being contravariant, a rule for object can serve as one for string.
 */
namespace ZendaLio.Portable.Interfaces
{
    public interface IValidationRule<in T>
    {
        string ValidationMessage { get; set; }

        bool Check(T value);
    }
}
