namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.TapOutsideEffect". Added and removed by TapOutsideEffect's
    /// TappedOutside property; the platform side runs that action on a tap outside the view.
    /// </summary>
    public class TapOutsideRoutingEffect : RoutingEffect
    {
        #region Constructors and Destructors

        public TapOutsideRoutingEffect()
            : base("ZendaLio.TapOutsideEffect")
        {
        }

        #endregion
    }
}
