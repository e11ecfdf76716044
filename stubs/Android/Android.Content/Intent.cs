// Stands in for Mono.Android (Android.Content.Intent): an intent names an action, data or an
// activity class, and carries extras. There is no JVM here: it holds them itself.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Content {
	[Flags]
	public enum ActivityFlags {
		ClearTop = 0x04000000,
		NewTask = 0x10000000,
		SingleTop = 0x20000000,
		NoHistory = 0x40000000,
	}

	public class Intent : Java.Lang.Object {
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionCreateDocument = "android.intent.action.CREATE_DOCUMENT";
		public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
		public const string CategoryOpenable = "android.intent.category.OPENABLE";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string ExtraTitle = "android.intent.extra.TITLE";

		public Intent () {}
		public Intent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public Intent (string action)
		{
			Action = action;
		}

		public Intent (string action, Android.Net.Uri uri) : this (action)
		{
			Data = uri;
		}

		public Intent (Context packageContext, System.Type type)
		{
			ComponentType = type;
		}

		public string Action { get; set; }

		public Android.Net.Uri Data { get; set; }

		public ActivityFlags Flags { get; set; }

		// The extras, or null while there are none.
		public Bundle Extras { get; private set; }

		// The activity class that the intent names, if it names one.
		internal System.Type ComponentType { get; }

		public string Type { get; private set; }

		/// <summary>
		/// An intent with no category gives an empty list here, whereas Android gives null.
		/// </summary>
		public List<string> Categories { get; } = new List<string> ();

		/// <summary>
		/// Android's SetData clears any type set before, and SetType clears the data; in this stub
		/// each leaves the other as it is.
		/// </summary>
		public Intent SetData (Android.Net.Uri data)
		{
			Data = data;
			return this;
		}

		public Intent SetType (string type)
		{
			Type = type;
			return this;
		}

		public Intent AddCategory (string category)
		{
			Categories.Add (category);
			return this;
		}

		public Intent SetFlags (ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent PutExtra (string name, string value)
		{
			(Extras ??= new Bundle ()).PutString (name, value);
			return this;
		}

		public Intent PutExtra (string name, int value)
		{
			(Extras ??= new Bundle ()).PutInt (name, value);
			return this;
		}

		public bool HasExtra (string name) => Extras?.ContainsKey (name) ?? false;

		public string GetStringExtra (string name) => Extras?.GetString (name);

		public int GetIntExtra (string name, int defaultValue) => Extras?.GetInt (name, defaultValue) ?? defaultValue;

		public long GetLongExtra (string name, long defaultValue) => Extras?.GetLong (name, defaultValue) ?? defaultValue;
	}
}
