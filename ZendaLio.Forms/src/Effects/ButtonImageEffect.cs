namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.ButtonImageEffect". The platform side shows Text with Image beside it,
    /// the image moved left by PullLeft points.
    /// </summary>
    public class ButtonImageEffect : RoutingEffect
    {
        #region Public Properties

        public string Text { get; set; }

        public FileImageSource Image { get; set; }

        public float PullLeft { get; set; }

        #endregion

        #region Constructors and Destructors

        public ButtonImageEffect()
            : base("ZendaLio.ButtonImageEffect")
        {
        }

        #endregion
    }
}
