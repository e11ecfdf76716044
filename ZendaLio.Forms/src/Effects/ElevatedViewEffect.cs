namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.ElevatedViewEffect". The platform side raises the view by Elevation
    /// so it casts a shadow.
    /// </summary>
    public class ElevatedViewEffect : RoutingEffect
    {
        #region Public Properties

        public int Elevation { get; set; }

        #endregion

        #region Constructors and Destructors

        public ElevatedViewEffect()
            : base("ZendaLio.ElevatedViewEffect")
        {
        }

        #endregion
    }
}
