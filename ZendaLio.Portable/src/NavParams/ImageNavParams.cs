/*
 * Extends FileNavParams with an Image, so an instance carries both a File and an Image.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record ImageNavParams : FileNavParams
{
    public Image Image
    {
        get;
        init;
    }
}
