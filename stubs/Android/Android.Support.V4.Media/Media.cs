// Stands in for AndroidX Media (Android.Support.V4.Media, the namespace that its binding keeps):
// media metadata and descriptions, and the media session. There is no system media UI here: they
// hold what the app sets.
using System.Collections.Generic;
using Android.Content;

namespace Android.Support.V4.Media {
	public class MediaMetadataCompat : Java.Lang.Object {
		public const string MetadataKeyAlbumArtUri = "android.media.metadata.ALBUM_ART_URI";
		public const string MetadataKeyArtUri = "android.media.metadata.ART_URI";
		public const string MetadataKeyDisplayDescription = "android.media.metadata.DISPLAY_DESCRIPTION";
		public const string MetadataKeyDisplayIconUri = "android.media.metadata.DISPLAY_ICON_URI";
		public const string MetadataKeyDisplaySubtitle = "android.media.metadata.DISPLAY_SUBTITLE";
		public const string MetadataKeyDisplayTitle = "android.media.metadata.DISPLAY_TITLE";
		public const string MetadataKeyMediaId = "android.media.metadata.MEDIA_ID";
		public const string MetadataKeyNumTracks = "android.media.metadata.NUM_TRACKS";
		public const string MetadataKeyTitle = "android.media.metadata.TITLE";
		public const string MetadataKeyTrackNumber = "android.media.metadata.TRACK_NUMBER";

		readonly Dictionary<string, object> values;

		MediaMetadataCompat (Dictionary<string, object> values)
		{
			this.values = values;
		}

		public string GetString (string key) => values.TryGetValue (key, out var value) ? value as string : null;

		public long GetLong (string key) => values.TryGetValue (key, out var value) && value is long l ? l : 0;

		// The description that the metadata makes, as Android builds it from the display keys.
		public MediaDescriptionCompat Description {
			get {
				// Only the plain title is a fallback, and an empty display title still wins;
				// AndroidX skips an empty one and tries title, artist, album and more.
				var builder = new MediaDescriptionCompat.Builder ()
					.SetMediaId (GetString (MetadataKeyMediaId))
					.SetTitle (GetString (MetadataKeyDisplayTitle) ?? GetString (MetadataKeyTitle))
					.SetSubtitle (GetString (MetadataKeyDisplaySubtitle))
					.SetDescription (GetString (MetadataKeyDisplayDescription));
				// Only the display icon URI is read; AndroidX also tries the art and album art
				// URIs.
				var icon = GetString (MetadataKeyDisplayIconUri);
				if (icon != null)
					builder.SetIconUri (Android.Net.Uri.Parse (icon));
				return builder.Build ();
			}
		}

		public class Builder : Java.Lang.Object {
			readonly Dictionary<string, object> values = new Dictionary<string, object> ();

			public Builder PutString (string key, string value)
			{
				values [key] = value;
				return this;
			}

			public Builder PutLong (string key, long value)
			{
				values [key] = value;
				return this;
			}

			public MediaMetadataCompat Build () => new MediaMetadataCompat (new Dictionary<string, object> (values));
		}
	}

	public class MediaDescriptionCompat : Java.Lang.Object {
		public string MediaId { get; private set; }
		public string Title { get; private set; }
		public string Subtitle { get; private set; }
		public string Description { get; private set; }
		public Android.Net.Uri IconUri { get; private set; }

		public class Builder : Java.Lang.Object {
			readonly MediaDescriptionCompat description = new MediaDescriptionCompat ();

			public Builder SetMediaId (string mediaId)
			{
				description.MediaId = mediaId;
				return this;
			}

			public Builder SetTitle (string title)
			{
				description.Title = title;
				return this;
			}

			public Builder SetSubtitle (string subtitle)
			{
				description.Subtitle = subtitle;
				return this;
			}

			public Builder SetDescription (string text)
			{
				description.Description = text;
				return this;
			}

			public Builder SetIconUri (Android.Net.Uri iconUri)
			{
				description.IconUri = iconUri;
				return this;
			}

			/// <summary>
			/// Every call gives the same object, so later setters change descriptions already
			/// built; AndroidX makes a new one.
			/// </summary>
			public MediaDescriptionCompat Build () => description;
		}
	}
}

namespace Android.Support.V4.Media.Session {
	public class MediaSessionCompat : Java.Lang.Object {
		public MediaSessionCompat (Context context, string tag)
		{
			SessionToken = new Token ();
		}

		public bool Active { get; set; }

		public Token SessionToken { get; }

		public void Release ()
		{
			Active = false;
		}

		public sealed class Token : Java.Lang.Object {
		}
	}
}
