/*
 * Navigation payload carrying one init-only ToolkitUrl, set when the record is created.
 */
namespace ZendaLio.Portable.NavParams;

public record ExternalLoginProvidersNavParams : INavParams
{
    public ToolkitUrl ToolkitUrl
    {
        get;
        init;
    }
}
