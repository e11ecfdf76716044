/*
 * Carries a toolkit URL, the same single init-only property as AppLibraryNavParams.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record BuildNavParams : INavParams
{
    public ToolkitUrl ToolkitUrl { get; init; }
}
