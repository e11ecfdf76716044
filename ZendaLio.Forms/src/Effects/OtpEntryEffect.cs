namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.OtpEntryEffect". The platform side lets the entry take a
    /// one-time code from the keyboard's suggestions.
    /// </summary>
    public class OtpEntryEffect : RoutingEffect
    {
        #region Constructors and Destructors

        public OtpEntryEffect()
            : base("ZendaLio.OtpEntryEffect")
        {
        }

        #endregion
    }
}
