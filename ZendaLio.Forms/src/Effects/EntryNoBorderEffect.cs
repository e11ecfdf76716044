namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.RemoveBorderEntryEffect", the name the platform side is
    /// registered under; it removes the entry's underline and padding.
    /// </summary>
    public class EntryNoBorderEffect : RoutingEffect
    {
        #region Constructors and Destructors

        public EntryNoBorderEffect()
            : base("ZendaLio.RemoveBorderEntryEffect")
        {
        }

        #endregion
    }
}
