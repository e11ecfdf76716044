/*
 * A file's URL, name, media type and size as an int.
 */
namespace ZendaLio.Portable.Models;

public class File
{
    public string Url { get; set; }

    public string FileName { get; set; }

    public string MediaType { get; set; }

    public int Size { get; set; }
}
