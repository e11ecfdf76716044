/*
 * Named icon colour sets stored as int, with None as zero; numbered variants such as Blue2 are
 * separate values.
 */
#region Using Directives


#endregion

namespace ZendaLio.Portable.Models
{
    public enum ThriveIconSet : int
    {
        /// <summary>
        /// Values are implicit, so inserting a member shifts every later int; for example, Greys is
        /// currently 15.
        /// </summary>
        None,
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
        Greys
    }
}
