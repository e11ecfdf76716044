/*
 * Adds a caption string to everything inherited from ImageNavParams.
 */
namespace ZendaLio.Portable.NavParams;

public record CaptionedImageNavParams : ImageNavParams
{
    public string Caption { get; init; }
}
