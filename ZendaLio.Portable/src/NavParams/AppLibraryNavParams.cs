/*
 * Passes one toolkit URL, settable only at initialization, with nullable warnings disabled.
 */
#nullable disable
namespace ZendaLio.Portable.NavParams;

public record AppLibraryNavParams : INavParams
{
    public ToolkitUrl ToolkitUrl { get; init; }
}
