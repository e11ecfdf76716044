namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.CornerRadiusMaskEffect". The platform side clips the view to
    /// rounded corners of CornerRadius.
    /// </summary>
    public class CornerRadiusMaskEffect : RoutingEffect
    {
        #region Public Properties

        public float CornerRadius { get; set; }

        #endregion

        #region Constructors and Destructors

        public CornerRadiusMaskEffect()
            : base("ZendaLio.CornerRadiusMaskEffect")
        {
        }

        #endregion
    }
}
