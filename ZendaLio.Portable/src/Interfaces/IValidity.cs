
/*
 * Declares one read-write bool, IsValid, and no validation logic.
 */
namespace ZendaLio.Portable.Interfaces
{
    public interface IValidity
    {
        bool IsValid { get; set; }
    }
}
