/*
 * Record for an asset's id, file name, URI, width and height, all nullable.
 */
namespace ZendaLio.Portable.Models;

public record Asset
{
    public int? Id { get; set; }

    public string? Filename { get; set; }

    public string? Uri { get; set; }

    public int? Width { get; set; }

    public int? Height { get; set; }
}
