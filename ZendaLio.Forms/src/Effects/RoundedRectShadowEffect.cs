namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.RoundedRectShadowEffect". The platform side gives the view a
    /// shadow that follows a half-height rounded outline.
    /// </summary>
    public class RoundedRectShadowEffect : RoutingEffect
    {
        #region Constructors and Destructors

        public RoundedRectShadowEffect()
            : base("ZendaLio.RoundedRectShadowEffect")
        {
        }

        #endregion
    }
}
