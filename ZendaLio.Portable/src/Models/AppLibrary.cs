using System;
using System.Collections.Generic;
using System.Linq;

namespace ZendaLio.Portable.Models
{
	/// <summary>
	/// Only the typed Equals is defined here.
	/// </summary>
	public class AppLibrary : IEquatable<AppLibrary>
	{
		/// <summary>
		/// Gets or sets the apps.
		/// </summary>
		/// <value>The apps.</value>
		public List<AppLibraryItem> Apps { get; set; } = new List<AppLibraryItem>();

		/// <summary>
		/// Determines whether the specified <see cref="AppLibrary" />, is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="AppLibrary" /> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="AppLibrary" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public bool Equals(AppLibrary other)
		{
			// A null other is unequal, never an exception.
			if (other == null)
				return false;

			// Order matters: the same apps in a different order make the libraries unequal. Both
			// Apps lists must be non-null, because SequenceEqual throws on null.
			return this.Apps.SequenceEqual(other.Apps);
		}
	}
}
