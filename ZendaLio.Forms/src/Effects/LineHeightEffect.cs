namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.LineHeightEffect". Amount is passed through to the platform
    /// effect as it stands.
    /// </summary>
    public class LineHeightEffect : RoutingEffect
    {
        #region Public Properties

        public float Amount { get; set; }

        #endregion

        #region Constructors and Destructors

        public LineHeightEffect()
            : base("ZendaLio.LineHeightEffect")
        {
        }

        #endregion
    }
}
