using System;
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Extensions;

using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

using Newtonsoft.Json;


namespace ZendaLio.Portable.Models
{
	/// <summary>
	/// Value equality over every property; Equals(object) defers to Equals(App).
	/// </summary>
	public class App : IEquatable<App>
	{
		/// <summary>
		/// Gets or sets the GUID.
		/// </summary>
		/// <value>The GUID.</value>
		public Guid Guid { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the main menu.
		/// </summary>
		/// <value>The main menu.</value>
		public List<ListItem> MainMenu { get; set; }

		/// <summary>
		/// Gets or sets the home URL.
		/// </summary>
		/// <value>The home URL.</value>
		public string HomeUrl { get; set; }

		/// <summary>
		/// Gets or sets the settings.
		/// </summary>
		/// <value>The settings.</value>
		public AppSettings Settings { get; set; }

		/// <summary>
		/// Gets or sets the display name.
		/// </summary>
		/// <value>The display name.</value>
		public string DisplayName { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="App"/> has social.
		/// </summary>
		/// <value><c>true</c> if has social; otherwise, <c>false</c>.</value>
		public bool HasSocial { get; set; }

		/// <summary>
		/// Gets or sets the job role.
		/// </summary>
		/// <value>The job role.</value>
		public string JobRole { get; set; }

		/// <summary>
		/// Gets or sets the timestamp.
		/// </summary>
		/// <value>The timestamp.</value>
		public DateTimeOffset? Timestamp { get; set; }


		/// <summary>
		/// Gets or sets the unread notifications.
		/// </summary>
		/// <value>The unread notifications.</value>
		public int? UnreadNotifications { get; set; }

		/// <summary>
		/// Determines whether the specified <see cref="object" />, is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			// A null or non-App argument becomes null here and so compares unequal.
			return this.Equals(obj as App);
		}

		/// <summary>
		/// Determines whether the specified <see cref="IEquatable{T}" />, is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="IEquatable{T}" /> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="IEquatable{T}" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public bool Equals(App other)
		{
			// Menus count as equal only when both are null or both hold equal items in the same
			// order. One null and one empty list compare unequal.
			if (other != null &&
			    this.Guid.Equals(other.Guid) &&
			    this.Name == other.Name &&
			    ((this.MainMenu == null && other.MainMenu == null) || (this.MainMenu != null && other.MainMenu != null &&
				this.MainMenu.SequenceEqual(other.MainMenu)))
				&& this.HomeUrl == other.HomeUrl
				&& EqualityComparer<AppSettings>.Default.Equals(this.Settings, other.Settings)
				&& this.DisplayName == other.DisplayName
				&& this.HasSocial == other.HasSocial
				&& this.UnreadNotifications == other.UnreadNotifications
				&& this.JobRole == other.JobRole
				&& EqualityComparer<DateTimeOffset?>.Default.Equals(this.Timestamp, other.Timestamp))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override int GetHashCode()
		{
			// Each step multiplies and adds with default unchecked arithmetic, so overflow wraps
			// instead of throwing.
			var hashCode = 380076727;
			hashCode = hashCode * -1521134295 + this.Guid.GetHashCode();
			// Null strings hash to 0 through the default comparer, matching how == treats two
			// nulls.
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Name);
			hashCode = hashCode * -1521134295 + this.MainMenu.SequenceHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.HomeUrl);
			hashCode = hashCode * -1521134295 + EqualityComparer<AppSettings>.Default.GetHashCode(this.Settings);
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.DisplayName);
			hashCode = hashCode * -1521134295 + this.HasSocial.GetHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.JobRole);
			// A nullable with no value hashes to 0.
			hashCode = hashCode * -1521134295 + this.Timestamp.GetHashCode();
			hashCode = hashCode * -1521134295 + this.UnreadNotifications.GetHashCode();
			return hashCode;
		}
	}
}
