namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.SwitchColorEffect". The platform side tints the switch with
    /// CheckedColor and UncheckedColor.
    /// </summary>
    public class SwitchColorEffect : RoutingEffect
    {
        #region Public Properties

        public Color CheckedColor { get; set; }

        public Color UncheckedColor { get; set; }

        #endregion

        #region Constructors and Destructors

        public SwitchColorEffect()
            : base("ZendaLio.SwitchColorEffect")
        {
        }

        #endregion
    }
}
