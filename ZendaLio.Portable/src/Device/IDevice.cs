/*
 * Holds one settable IDisplay, whose members report screen pixels and dpi.
 */
namespace ZendaLio.Portable.Device
{
    public interface IDevice
    {
        IDisplay Display { get; set; }
    }
}
