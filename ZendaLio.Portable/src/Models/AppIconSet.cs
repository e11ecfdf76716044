/*
 * Enumerates seventeen members, Icon 0 to None 16, so default(AppIconSet) is Icon, not None.
 */
namespace ZendaLio.Portable.Models
{
    public enum AppIconSet
    {
        Icon,
        ThriveColours,
        Blue,
        Purple,
        Sunset,
        Green,
        Blue2,
        Blue3,
        Red,
        Yellow,
        Green2,
        Pink,
        Purple2,
        Black,
        Blue4,
        Greys,
        None
    }
}
