namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.KeyboardMoveEffect". The platform side moves the view up while the
    /// soft keyboard is open.
    /// </summary>
    public class KeyboardMoveEffect : RoutingEffect
    {
        #region Constructors and Destructors

        public KeyboardMoveEffect()
            : base("ZendaLio.KeyboardMoveEffect")
        {
        }

        #endregion
    }
}
