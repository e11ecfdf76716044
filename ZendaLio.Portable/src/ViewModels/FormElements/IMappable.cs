/*
 * Declares mapping a view model of one type to a profile of another.
 */
namespace ZendaLio.Portable.ViewModels.FormElements
{
    public interface IMappable<TItemViewModel, TItemProfile>
    {
        TItemProfile Map(TItemViewModel viewModel);
    }
}
