/*
 * Passes a validatable flag whose value may be true, false or null.
 */
#nullable disable
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record CheckboxNavParams : INavParams
{
    public ValidatableObject<bool?> CheckedValue { get; init; }
}
