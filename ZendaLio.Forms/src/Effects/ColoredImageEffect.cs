namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// The platform effect registered as "ZendaLio.ColoredImageEffect" reads ImageColor. The id
    /// must match that registration exactly.
    /// </summary>
    public class ColoredImageEffect : RoutingEffect
    {
        #region Public Properties

        public Color ImageColor { get; set; }

        #endregion

        #region Constructors and Destructors

        public ColoredImageEffect()
            : base("ZendaLio.ColoredImageEffect")
        {
        }

        #endregion
    }
}
