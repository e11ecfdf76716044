/*
 * Generic navigation payload that holds the selected media picker results in a validatable range
 * collection.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record ItemSelectionElementNavParams<TMediaPickerResult> : INavParams
    where TMediaPickerResult : IMediaPickerResult
{
    public ItemSelectionElementNavParams()
    {
        // Both the holder and its inner collection are created here, so items can be added
        // straight away unless an initializer replaces SelectedItems.
        SelectedItems = new()
        {
            Value = new()
        };
    }

    public ValidatableObject<RangeObservableCollection<TMediaPickerResult>> SelectedItems
    {
        get;
        init;
    }
}
