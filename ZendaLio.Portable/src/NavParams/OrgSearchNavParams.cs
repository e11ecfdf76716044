using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

/// <summary>
/// This class defines NavParams to be sent to the org search page.
/// </summary>
/// <typeparam name="T">Param to make the record generic.</typeparam>
public record OrgSearchNavParams<T>
    : INavParams
{
    /// <summary>
    /// Gets a value for the selected item.
    /// </summary>
    public ValidatableObject<T> SelectedItem { get; init; }

    /// <summary>
    /// This prevents the user from accessing the protected parameterless constructor except through other constructors:
    /// https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/compiler-messages/cs7036
    /// </summary>
    /// It has to be protected as the record types that inherit from this type don't technically have a parameterless
    /// constructor either, but we would still not want to use this constructor outside of the inheritance chain, yet
    /// the inheriting records does require it to exist.
    /// See discussion here: https://github.com/dotnet/roslyn/issues/8071
    protected OrgSearchNavParams(OrgSearchNavParams<T> original) =>
        SelectedItem = original.SelectedItem;

    /// <summary>
    /// Initializes a new instance of the <see cref="OrgSearchNavParams{T}"/>.
    /// This ctor is required to be public for deserialization of the derived type to work.
    /// </summary>
    public OrgSearchNavParams()
    {
    }
}
