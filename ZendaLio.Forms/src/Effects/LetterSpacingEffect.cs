namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.LetterSpacingEffect". Amount is passed to the platform effect as the
    /// text's letter spacing.
    /// </summary>
    public class LetterSpacingEffect : RoutingEffect
    {
        #region Public Properties

        public float Amount { get; set; }

        #endregion

        #region Constructors and Destructors

        public LetterSpacingEffect()
            : base("ZendaLio.LetterSpacingEffect")
        {
        }

        #endregion
    }
}
