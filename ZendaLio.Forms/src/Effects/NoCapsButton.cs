namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.NoCapsButtonEffect". The platform side shows the button's text
    /// as written instead of in upper case.
    /// </summary>
    public class NoCapsButton : RoutingEffect
    {
        #region Constructors and Destructors

        public NoCapsButton()
            : base("ZendaLio.NoCapsButtonEffect")
        {
        }

        #endregion
    }
}
