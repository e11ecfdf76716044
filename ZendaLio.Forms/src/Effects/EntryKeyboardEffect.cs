namespace ZendaLio.Forms.Effects
{
    using System;

    using Xamarin.Forms;

    /// <summary>
    /// Resolved by the id "ZendaLio.EntryKeyboardEffect". The platform side sets the keyboard's
    /// action key from Action and calls OnCompleted when that key is pressed.
    /// </summary>
    public class EntryKeyboardEffect : RoutingEffect
    {
        #region Public Properties

        public EntryKeyboardAction Action { get; set; }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised with the entry as the sender.
        /// </summary>
        public event EventHandler Completed;

        #endregion

        #region Constructors and Destructors

        public EntryKeyboardEffect()
            : base("ZendaLio.EntryKeyboardEffect")
        {
        }

        #endregion

        #region Public Methods

        public void OnCompleted(Element element)
        {
            Completed?.Invoke(element, EventArgs.Empty);
        }

        #endregion
    }
}
