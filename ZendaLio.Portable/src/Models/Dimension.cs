/*
 * A numeric value paired with a dimension type.
 */
namespace ZendaLio.Portable.Models;

public class Dimension
{
    public DimensionType DimensionType { get; set; }

    public double Value { get; set; }
}
