/*
 * Declares a settable error text for a view model.
 */
namespace ZendaLio.Portable.ViewModels
{
    public interface IErrorText
    {
        string ErrorText { get; set; }
    }
}
