/*
 * Navigation payload carrying one app Guid; it stays Guid.Empty if never initialized.
 */
using System;

namespace ZendaLio.Portable.NavParams;

public record ContentSearchNavParams : INavParams
{
    public Guid AppGuid
    {
        get;
        init;
    }
}
