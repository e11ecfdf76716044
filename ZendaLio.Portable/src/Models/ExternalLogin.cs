/*
 * Name, URL and state value for one external login option.
 */
namespace ZendaLio.Portable.Models;

public class ExternalLogin
{
    public string Name { get; set; }

    public string Url { get; set; }

    public string State { get; set; }
}
