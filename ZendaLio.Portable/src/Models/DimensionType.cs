/*
 * Names two values: Width is 0 and the default, Height 1.
 */
namespace ZendaLio.Portable.Models
{
    public enum DimensionType
    {
        Width,
        Height
    }
}
