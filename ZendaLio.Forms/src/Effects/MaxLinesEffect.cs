namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.LabelMaxLinesEffect". The platform side limits the label to MaxLines
    /// lines.
    /// </summary>
    public class MaxLinesEffect : RoutingEffect
    {
        #region Public Properties

        public int MaxLines { get; set; }

        #endregion

        #region Constructors and Destructors

        public MaxLinesEffect()
            : base("ZendaLio.LabelMaxLinesEffect")
        {
        }

        #endregion
    }
}
