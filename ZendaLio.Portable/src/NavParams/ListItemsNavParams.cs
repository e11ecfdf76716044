/*
 * Navigation payload carrying one init-only ListContent that serves as the parent list.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record ListItemsNavParams : INavParams
{
    public ListContent ParentListContent
    {
        get;
        init;
    }
}
