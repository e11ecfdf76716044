namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.ShadowColorEffect". The platform side colours the view's shadow with
    /// Styles.ShadowColor.
    /// </summary>
    public class ShadowColorEffect : RoutingEffect
    {
        #region Constructors and Destructors

        public ShadowColorEffect()
            : base("ZendaLio.ShadowColorEffect")
        {
        }

        #endregion
    }
}
