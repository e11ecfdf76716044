// Stands in for Mono.Android (Android.Content): component names, the content resolver and its
// operations, dialog answers and the receiver attribute. The only content provider here is the
// contacts, which keeps the rows inserted into it.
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
		// The rows of the phone's contacts, each with its table's address and id.
		internal static readonly List<(Android.Net.Uri Uri, Dictionary<string, object> Values)> Contacts = new List<(Android.Net.Uri, Dictionary<string, object>)> ();

		// The contacts ("com.android.contacts") insert each operation's row, a back reference taking
		// the id of an earlier operation's row; no other provider answers here (null).
		public ContentProviderResult [] ApplyBatch (string authority, IList<ContentProviderOperation> operations)
		{
			if (authority != "com.android.contacts")
				return null;
			var results = new List<ContentProviderResult> ();
			foreach (var operation in operations) {
				var values = new Dictionary<string, object> (operation.Values);
				foreach (var (key, index) in operation.BackReferences)
					values [key] = results [index].Id;
				var id = Contacts.Count + 1;
				Contacts.Add ((Android.Net.Uri.Parse ($"{operation.Uri}/{id}"), values));
				results.Add (new ContentProviderResult { Id = id });
			}
			return results.ToArray ();
		}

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
		internal int Id { get; set; }
	}

	// An insert into a provider's table, with its values.
	public class ContentProviderOperation : Java.Lang.Object {
		ContentProviderOperation (Android.Net.Uri uri, Dictionary<string, object> values, Dictionary<string, int> backReferences)
		{
			Uri = uri;
			Values = values;
			BackReferences = backReferences;
		}

		public Android.Net.Uri Uri { get; }

		internal Dictionary<string, object> Values { get; }

		internal Dictionary<string, int> BackReferences { get; }

		public static Builder NewInsert (Android.Net.Uri uri) => new Builder (uri);

		public class Builder : Java.Lang.Object {
			readonly Android.Net.Uri uri;
			readonly Dictionary<string, object> values = new Dictionary<string, object> ();
			readonly Dictionary<string, int> backReferences = new Dictionary<string, int> ();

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
				backReferences [key] = previousResult;
				return this;
			}

			public ContentProviderOperation Build () => new ContentProviderOperation (uri, new Dictionary<string, object> (values), new Dictionary<string, int> (backReferences));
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
