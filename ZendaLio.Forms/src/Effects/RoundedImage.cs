namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.RoundedImageEffect". The platform side clips the image to corners of
    /// Radius points with a StrokeWidth outline.
    /// </summary>
    public class RoundedImage : RoutingEffect
    {
        #region Public Properties

        public float Radius { get; set; }

        public int StrokeWidth { get; set; }

        #endregion

        #region Constructors and Destructors

        public RoundedImage()
            : base("ZendaLio.RoundedImageEffect")
        {
        }

        #endregion
    }
}
