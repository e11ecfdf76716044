// Stands in for Mono.Android (Android.Content): component names, the content resolver and its
// operations, dialog answers and the receiver attribute. There are no content providers here.
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.Content {
	public sealed class ComponentName : Java.Lang.Object {
		public ComponentName (Context pkg, string cls)
		{
			PackageName = pkg.PackageName;
			ClassName = cls;
		}

		public string PackageName { get; }

		public string ClassName { get; }
	}

	public class ContentResolver : Java.Lang.Object {
		// No provider (such as the contacts) answers here: no batch is applied.
		public ContentProviderResult [] ApplyBatch (string authority, IList<ContentProviderOperation> operations) => null;

		public string GetType (Android.Net.Uri url) => null;

		// A file: URI is opened as its file; no provider serves another.
		public Stream OpenOutputStream (Android.Net.Uri uri, string mode)
		{
			var text = uri.ToString ();
			if (!text.StartsWith ("file:", StringComparison.Ordinal))
				throw new FileNotFoundException ("no content provider here", text);
			return File.Open (new System.Uri (text).LocalPath, FileMode.Create);
		}
	}

	public sealed class ContentProviderResult : Java.Lang.Object {
	}

	// An insert into a provider's table, with its values.
	public class ContentProviderOperation : Java.Lang.Object {
		ContentProviderOperation (Android.Net.Uri uri, Dictionary<string, object> values)
		{
			Uri = uri;
			Values = values;
		}

		public Android.Net.Uri Uri { get; }

		internal Dictionary<string, object> Values { get; }

		public static Builder NewInsert (Android.Net.Uri uri) => new Builder (uri);

		public class Builder : Java.Lang.Object {
			readonly Android.Net.Uri uri;
			readonly Dictionary<string, object> values = new Dictionary<string, object> ();

			internal Builder (Android.Net.Uri uri)
			{
				this.uri = uri;
			}

			public Builder WithValue (string key, object value)
			{
				values [key] = value;
				return this;
			}

			public Builder WithValueBackReference (string key, int previousResult)
			{
				values [key] = previousResult;
				return this;
			}

			public ContentProviderOperation Build () => new ContentProviderOperation (uri, new Dictionary<string, object> (values));
		}
	}

	public enum DialogButtonType {
		Negative = -2,
		Neutral = -3,
		Positive = -1,
	}

	public class DialogClickEventArgs : EventArgs {
		public DialogClickEventArgs (int which)
		{
			Which = which;
		}

		public int Which { get; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false)]
	public sealed class BroadcastReceiverAttribute : Attribute {
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
		public string Name { get; set; }
	}
}
