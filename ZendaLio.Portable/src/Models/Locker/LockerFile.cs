namespace ZendaLio.Portable.Models.Locker
{
    using System;

    /// <summary>
    /// A POCO class which represents a single locker file.
    /// </summary>
    public class LockerFile
    {
        /// <summary>
        /// Gets or sets the Id of the file.
        /// </summary>
        /// <value>
        /// Gets or sets a value indicating the API id of the file.
        /// </value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the Name of the file.
        /// </summary>
        /// <value>
        /// A value indicating the API name of the file.
        /// </value>
        public string? FileName { get; set; }

        /// <summary>
        /// Gets or sets the Uri to open / download the file.
        /// </summary>
        /// <value>
        /// A value indicating the application url to open / download the file.
        /// </value>
        public string? FileUri { get; set; }

        /// <summary>
        /// Gets or sets the Type of file.
        /// </summary>
        /// <value>
        /// A content type indicating the API content type of the file.
        /// </value>
        public string? ContentType { get; set; }

        /// <summary>
        /// Gets or sets the Create Date of the file.
        /// </summary>
        /// <value>
        /// A value indicating the API value when the file was created.
        /// </value>
        public DateTimeOffset CreateDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [accessed].
        /// </summary>
        /// <value>
        /// <c>true</c> if [accessed]; otherwise, <c>false</c>.
        /// </value>
        public bool Accessed { get; set; }

        /// <summary>
        /// Converts this instance to a file.
        /// </summary>
        /// <returns>
        /// A <see cref="File"/> class that represents a locker file.
        /// </returns>
        public File ToFile() => new()
        {
            FileName = FileName,
            Url = FileUri,
            MediaType = ContentType,
        };
    }
}
