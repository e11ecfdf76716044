/*
 * Navigation payload carrying an HTML string as given; it is not parsed or checked here.
 */
namespace ZendaLio.Portable.NavParams;

public record HtmlInfoNavParams : INavParams
{
    public string HtmlContent
    {
        get;
        init;
    }
}
