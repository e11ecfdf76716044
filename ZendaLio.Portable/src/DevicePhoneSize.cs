/*
 * Three phone size categories, with Small, Medium and Large as values 0, 1 and 2.
 */
namespace ZendaLio.Portable
{
    public enum DevicePhoneSize
    {
        Small,
        Medium,
        Large
    }
}
