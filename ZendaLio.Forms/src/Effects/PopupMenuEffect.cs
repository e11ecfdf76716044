namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.PopupMenuEffect". The platform side shows the bound comment's
    /// action menu when its view model asks for it.
    /// </summary>
    public class PopupMenuEffect : RoutingEffect
    {
        #region Constructors and Destructors

        public PopupMenuEffect()
            : base("ZendaLio.PopupMenuEffect")
        {
        }

        #endregion
    }
}
