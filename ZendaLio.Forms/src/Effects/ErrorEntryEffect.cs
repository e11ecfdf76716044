namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.ErrorEntryEffect". The platform side reads Error to show the
    /// entry's error state.
    /// </summary>
    public class ErrorEntryEffect : RoutingEffect
    {
        #region Public Properties

        public string Error { get; set; }

        #endregion

        #region Constructors and Destructors

        public ErrorEntryEffect()
            : base("ZendaLio.ErrorEntryEffect")
        {
        }

        #endregion
    }
}
