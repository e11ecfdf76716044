namespace ZendaLio.Portable.Models.FormElements
{
    /// <summary>
    /// A POCO class that represents a caption to be used by form elements.
    /// </summary>
    public class Caption
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Caption"/> is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the title of the caption.
        /// </summary>
        /// <value>
        /// The title of the caption.
        /// </value>
        public string? Title { get; set; }

        /// <summary>
        /// Gets or sets the placeholder.
        /// </summary>
        /// <value>
        /// The placeholder.
        /// </value>
        public string? Placeholder { get; set; }
    }
}
