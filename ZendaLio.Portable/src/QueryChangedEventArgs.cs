/*
 * Event data carrying the changed query text and the index where it ends.
 */
using System;

namespace ZendaLio.Portable
{
    public class QueryChangedEventArgs : EventArgs
    {
        public string Query { get; set; }
        public int QueryEndIndex { get; set; }
    }
}
