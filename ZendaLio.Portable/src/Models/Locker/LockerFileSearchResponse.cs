namespace ZendaLio.Portable.Models.Locker
{
    using ZendaLio.Portable.ViewModels;

    /// <summary>
    /// A POCO class which represents a response of locker file(s).
    /// </summary>
    public class LockerFileSearchResponse : IPage<LockerFile>
    {
        /// <summary>
        /// Gets or sets the number of files.
        /// </summary>
        /// <value>
        /// The number of files.
        /// </value>
        public int? TotalFileCount { get => TotalItemCount; set => TotalItemCount = value; }

        /// <inheritdoc />
        public int? TotalItemCount { get; set; }

        /// <summary>
        /// Gets or sets a list of <see cref="LockerFile"/>.
        /// </summary>
        /// <value>
        /// A list of <see cref="LockerFile"/>.
        /// </value>
        public IList<LockerFile>? LockerFiles { get => Items; set => Items = value; }

        /// <inheritdoc />
        public IList<LockerFile> Items { get; set; }

        /// <inheritdoc />
        public int? PreviousSkip { get; set; }

        /// <inheritdoc />
        public int? NextSkip { get; set; }

        /// <inheritdoc />
        public string? NextUrl { get; set; }

        /// <inheritdoc />
        public string? PreviousUrl { get; set; }
    }
}
