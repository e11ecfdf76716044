namespace ZendaLio.Portable.Models.Locker
{
    /// <summary>
    /// A POCO class that represents a request to mark a locker file as read.
    /// </summary>
    public class MarkLockerFileReadRequest
    {
        /// <summary>
        /// Gets or sets the locker file read ids.
        /// </summary>
        /// <value>
        /// The locker file read ids.
        /// </value>
        public IEnumerable<int> LockerFileReadIds { get; set; }
    }
}
