/*
 * Navigation payload for choosing one Option, which is wrapped in a validatable holder along with
 * a placeholder.
 */
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.NavParams;

public sealed record IconPickerNavParams : INavParams
{
    public IconPickerNavParams()
    {
        // Created in the constructor so SelectedItem is non-null unless an object initializer
        // replaces it afterwards.
        SelectedItem = new();
    }

    public ValidatableObject<Option> SelectedItem
    {
        get;
        init;
    }

    public string Placeholder
    {
        get;
        set;
    }
}
