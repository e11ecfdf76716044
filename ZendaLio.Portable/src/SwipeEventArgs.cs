using System;

namespace ZendaLio.Portable
{
    public class SwipeEventArgs : EventArgs
    {
        /// <summary>
        /// The Vertical distance in Logical pixels
        /// </summary>
        public double VerticalDistance { get; set; }
    }
}
