/*
 * Exposes read-only integer pixel sizes, double Xdpi and Ydpi, and a double Scale.
 */
namespace ZendaLio.Portable.Device
{
    public interface IDisplay
    {
        int HeightPixels { get; }

        int WidthPixels { get; }

        double Xdpi { get; }

        double Ydpi { get; }

        double Scale { get; }
    }
}
