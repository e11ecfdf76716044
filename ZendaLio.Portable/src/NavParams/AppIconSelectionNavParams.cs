/*
 * Holds an icon selection mode and an org-preferred icon set for navigation.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record AppIconSelectionNavParams : INavParams
{
    public AppIconSelectionType SelectionType { get; init; }
    public AppIconSet? OrgPreferedAppIcon { get; init; }
}
