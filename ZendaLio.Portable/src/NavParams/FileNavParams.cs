/*
 * Navigation payload wrapping one File; ImageNavParams derives from it to add an Image.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record FileNavParams : INavParams
{
    public File File
    {
        get;
        init;
    }
}
