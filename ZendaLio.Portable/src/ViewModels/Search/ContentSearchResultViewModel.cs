/*
 * Holds one content search result for display in a list. The parent search view model fills in its
 * properties, and two of the setters work out further values as they are assigned. Setting
 * DateDisplayed also computes FriendlyDate through the localisation store. Setting IetfLanguageTag
 * works out TwoLetterISOLanguageName and whether it matches the device's language. Equality and
 * the hash code both compare the same eleven result properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Search;
using ZendaLio.Portable.Models.Search.FoundInLocation;
using ZendaLio.Portable.Models.Search.Matching;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels.Search
{
	public class ContentSearchResultViewModel : BaseViewModel, IListItemViewModel, IEquatable<ContentSearchResultViewModel>
	{
		private DateTimeOffset _dateDisplayed;
		private readonly ILocalisationStore _localisationStore;
		private readonly ILocalise _localise;
		private string _ietfLanguageTag;

		public IChangeableAsyncCommand HandleTappedCommand { get; set; }

		public ContentType ItemContentType { get; set; }

		/// <summary>
		/// Declared with new rather than override, so this no-op is reached only through a
		/// ContentSearchResultViewModel reference; a call made through a base-typed reference still
		/// reaches the base Cleanup.
		/// </summary>
		public new void Cleanup() { }
		public string ContentUrl { get; set; }

		public ContentSearchResultViewModel(ILocalisationStore localisationStore, ILocalise localise)
		{
			_localisationStore = localisationStore;
			_localise = localise;
		}

		/// <summary>
		/// Each assignment recomputes FriendlyDate, so a new date always carries its matching
		/// friendly text.
		/// </summary>
		public DateTimeOffset DateDisplayed
		{
			get => _dateDisplayed;
			set
			{
				SetProperty(ref _dateDisplayed, value);
				FriendlyDate = _localisationStore.GetFriendlyDate(value);
			}
		}

		/// <summary>
		/// This is a plain auto-property, so it raises no change notification of its own when the
		/// DateDisplayed setter overwrites it.
		/// </summary>
		public string FriendlyDate { get; set; }

		public ImageViewModel FeaturedImage { get; set; }

		public LayoutType Layout => LayoutType.ContentSearchResult;

		public Match Match { get; set; }

		public FoundIn FoundIn { get; set; }

		public string IetfLanguageTag
		{
			get => _ietfLanguageTag;
			set
			{
				_ietfLanguageTag = value;

				// The device language is read on every assignment, not cached, so the comparison
				// uses the culture that is current at the time of the assignment.
				var systemLanguage = _localise.GetCurrentCultureInfo().TwoLetterISOLanguageName;

				try
				{
					// Takes the first two characters of the tag. For example, "pt-BR" gives "pt",
					// which matches a device language of "pt" but not "en". A null tag gives a
					// null name, so IsDeviceLanguage becomes false.
					TwoLetterISOLanguageName = _ietfLanguageTag?.Substring(0, 2);

					IsDeviceLanguage = systemLanguage.Equals(TwoLetterISOLanguageName, StringComparison.InvariantCultureIgnoreCase);
				}
				catch
				{
					// Reached when the tag is shorter than two characters, because Substring
					// throws. For example, "x" falls back to the device's language and counts as
					// the device language.
					TwoLetterISOLanguageName = systemLanguage;

					IsDeviceLanguage = true;
				}
			}
		}

		public string TwoLetterISOLanguageName { get; private set; }

		/// <summary>
		/// Not part of Equals or GetHashCode, nor is HandleTappedCommand, so two results differing
		/// only in these compare equal.
		/// </summary>
		public bool IsDeviceLanguage { get; private set; }

		#region Generated
		public override bool Equals(object obj)
		{
			return Equals(obj as ContentSearchResultViewModel);
		}

		/// <summary>
		/// Compares the fields one by one and stops at the first mismatch. FeaturedImage is
		/// compared through the default comparer, so a null image on both sides counts as equal.
		/// </summary>
		public bool Equals(ContentSearchResultViewModel other)
		{
			return other != null &&
				   Title == other.Title &&
				   ItemContentType == other.ItemContentType &&
				   ContentUrl == other.ContentUrl &&
				   DateDisplayed.Equals(other.DateDisplayed) &&
				   FriendlyDate == other.FriendlyDate &&
				   EqualityComparer<ImageViewModel>.Default.Equals(FeaturedImage, other.FeaturedImage) &&
				   Layout == other.Layout &&
				   Match.Equals(other.Match) &&
				   FoundIn.Equals(other.FoundIn) &&
				   IetfLanguageTag == other.IetfLanguageTag &&
				   TwoLetterISOLanguageName == other.TwoLetterISOLanguageName;
		}

		/// <summary>
		/// Starts from a fixed seed and, for each field, multiplies the running value and adds that
		/// field's hash. Null strings hash to zero through EqualityComparer. Any field added to
		/// Equals needs adding here too, so that equal objects keep equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = -1356949605;
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Title);
			hashCode = hashCode * -1521134295 + ItemContentType.GetHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ContentUrl);
			hashCode = hashCode * -1521134295 + DateDisplayed.GetHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FriendlyDate);
			hashCode = hashCode * -1521134295 + EqualityComparer<ImageViewModel>.Default.GetHashCode(FeaturedImage);
			hashCode = hashCode * -1521134295 + Layout.GetHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<Match>.Default.GetHashCode(Match);
			hashCode = hashCode * -1521134295 + EqualityComparer<FoundIn>.Default.GetHashCode(FoundIn);
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(IetfLanguageTag);
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(TwoLetterISOLanguageName);
			return hashCode;
		}

		/// <summary>
		/// EqualityComparer handles null on either side, so null == null is true and a single null
		/// is false, before it reaches Equals.
		/// </summary>
		public static bool operator ==(ContentSearchResultViewModel left, ContentSearchResultViewModel right)
		{
			return EqualityComparer<ContentSearchResultViewModel>.Default.Equals(left, right);
		}

		public static bool operator !=(ContentSearchResultViewModel left, ContentSearchResultViewModel right)
		{
			return !(left == right);
		}
		#endregion
	}
}
