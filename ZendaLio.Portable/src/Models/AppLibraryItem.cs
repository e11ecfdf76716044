using System;

namespace ZendaLio.Portable.Models
{
	/// <summary>
	/// Equality covers all six properties, so a change in the unread count alone makes two items
	/// unequal.
	/// </summary>
	public class AppLibraryItem : IEquatable<AppLibraryItem>
	{
		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the GUID.
		/// </summary>
		/// <value>The GUID.</value>
		public Guid Guid { get; set; }

		/// <summary>
		/// Gets or sets the URL.
		/// </summary>
		/// <value>The URL.</value>
		public string Url { get; set; }

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value>The description.</value>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the icon.
		/// </summary>
		/// <value>The icon.</value>
		public string Icon { get; set; }

		/// <summary>
		/// Gets or sets the unread notifications.
		/// </summary>
		/// <value>The unread notifications.</value>
		public int UnreadNotifications { get; set; }

		/// <summary>
		/// Determines whether the specified <see cref="AppLibraryItem" />, is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="AppLibraryItem" /> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="AppLibraryItem" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public bool Equals(AppLibraryItem other)
		{
			// A null argument is unequal, never an exception.
			if (other == null)
				return false;

			// String members use ordinal == comparison, so case differences make items unequal.
			return this.Name == other.Name &&
			       this.Guid == other.Guid &&
			       this.Url == other.Url &&
			       this.UnreadNotifications == other.UnreadNotifications &&
			       this.Description == other.Description &&
			       this.Icon == other.Icon;
		}
	}
}
