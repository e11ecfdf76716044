/*
 * Named image sizes with explicit values from 160 to 1440, so an int cast yields that number, not
 * the declaration index.
 */
namespace ZendaLio.Portable.Models
{
    public enum ImageSize
    {
        Thumbnail = 160,
        XS = 240,
        S = 360,
        M = 540,
        L = 720,
        XL = 1080,
        XXL = 1440
    }
}
