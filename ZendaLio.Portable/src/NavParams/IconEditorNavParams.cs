/*
 * Navigation payload holding one validatable string value, set through an object initializer.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record IconEditorNavParams : INavParams
{
    public ValidatableObject<string> TextValue
    {
        get;
        init;
    }
}
