using System;
using ZendaLio.Portable.Models;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Names the picked file whose discard button was tapped.
    /// </summary>
    public class DiscardButtonEventArgs : EventArgs
    {
        public IMediaPickerResult Item { get; set; }
    }
}
