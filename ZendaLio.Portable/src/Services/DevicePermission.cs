/*
 * Device permissions that can be requested by value; ContactsWrite is the zero default.
 */
namespace ZendaLio.Portable.Services
{
    public enum DevicePermission
    {
        ContactsWrite,
        Photos,
        Camera
    }
}
