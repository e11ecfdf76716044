namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.RoundedButtonEffect". The platform side draws the button with corners
    /// of Radius points and a StrokeWidth outline.
    /// </summary>
    public class RoundedButton : RoutingEffect
    {
        #region Public Properties

        public float Radius { get; set; }

        public int StrokeWidth { get; set; }

        #endregion

        #region Constructors and Destructors

        public RoundedButton()
            : base("ZendaLio.RoundedButtonEffect")
        {
        }

        #endregion
    }
}
