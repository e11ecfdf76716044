/*
 * Lets callers raise a tile-selection event for a given item.
 */
using System;
using Xamarin.Forms;

namespace ZendaLio.Forms.Controls
{
    public partial class GridView
    {
        #region Event arguments

        /// <summary>
        /// Event that raises when tile selected
        /// </summary>
        public event EventHandler<EventArgs<object>> ItemSelected;

        #endregion

        #region Event handlers methods

        /// <summary>
        /// The sender argument is ignored; subscribers always get this control as the sender, and
        /// nothing happens when none are attached.
        /// </summary>
        public void InvokeItemSelectedEvent(object sender, object item)
        {       
            ItemSelected?.Invoke(this, new EventArgs<object>(item));
        }

        #endregion
    }
}
