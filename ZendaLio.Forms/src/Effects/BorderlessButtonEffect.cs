namespace ZendaLio.Forms.Effects
{
    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.BorderlessButtonEffect". The effect must match a platform
    /// registration of that name.
    /// </summary>
    public class BorderlessButtonEffect : RoutingEffect
    {
        #region Properties

        /// <summary>
        /// Null when the effect is attached to anything other than a Button.
        /// </summary>
        private Button Button
        {
            get { return this.Element as Button; }
        }

        #endregion

        #region Constructors and Destructors

        public BorderlessButtonEffect()
            : base("ZendaLio.BorderlessButtonEffect")
        {
        }

        #endregion
    }
}
