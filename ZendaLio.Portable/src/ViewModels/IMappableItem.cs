/*
 * Declares mapping an integer index to an item view model. The interface is covariant in that
 * type.
 */
namespace ZendaLio.Portable.ViewModels
{
    public interface IMappableItem<out TItemViewModel>
    {
        TItemViewModel Map(int index);
    }
}
