namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.LabelFontEffect". The platform side loads the label's typeface from
    /// FontFamily and FontStyle, such as Roboto and Bold.
    /// </summary>
    public class LabelFontEffect : RoutingEffect
    {
        #region Public Properties

        public string FontFamily { get; set; }

        public string FontStyle { get; set; }

        #endregion

        #region Constructors and Destructors

        public LabelFontEffect()
            : base("ZendaLio.LabelFontEffect")
        {
        }

        #endregion
    }
}
