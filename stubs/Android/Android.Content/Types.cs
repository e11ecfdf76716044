// Stands in for Mono.Android (Android.Content): the types that the bindings name; there is no
// JVM here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Hardware.Display;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Content {
	public abstract partial class Context : Java.Lang.Object {
		public const string DisplayService = "display";
		public const string NotificationService = "notification";
		public const string WindowService = "window";
		public const string DownloadService = "download";

		// One device: the system services, the package's state and its files are shared by all
		// contexts.
		static readonly PackageManager packageManager = new PackageManager ();
		static readonly ContentResolver contentResolver = new ContentResolver ();
		static readonly NotificationManager notificationManager = new NotificationManager ();
		static readonly DisplayManager displayManager = new DisplayManager ();
		static readonly WindowManager windowManager = new WindowManager ();

		protected Context () {}
		protected Context (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public virtual Resources Resources => Resources.System;

		// The package that a manifest would name: the application class's namespace.
		public virtual string PackageName => (Application.Context?.GetType () ?? GetType ()).Namespace?.ToLowerInvariant ();

		public virtual PackageManager PackageManager => packageManager;

		public virtual ContentResolver ContentResolver => contentResolver;

		public virtual Looper MainLooper => Looper.MainLooper;

		// The app's files: the folder that XAMARIN_ESSENTIALS_DATA names, else the app's folder of
		// the user's local application data (as the Essentials stand-in keeps its preferences).
		public virtual Java.IO.File FilesDir {
			get {
				var folder = System.Environment.GetEnvironmentVariable ("XAMARIN_ESSENTIALS_DATA");
				if (string.IsNullOrEmpty (folder))
					folder = Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.LocalApplicationData), Assembly.GetEntryAssembly ()?.GetName ().Name ?? "app");
				folder = Path.Combine (folder, "files");
				Directory.CreateDirectory (folder);
				return new Java.IO.File (folder);
			}
		}

		// The app's cache on external storage: a folder beside its files folder.
		public virtual Java.IO.File ExternalCacheDir {
			get {
				var folder = Path.Combine (Path.GetDirectoryName (FilesDir.AbsolutePath), "external-cache");
				Directory.CreateDirectory (folder);
				return new Java.IO.File (folder);
			}
		}

		public virtual Java.Lang.Object GetSystemService (string name)
		{
			switch (name) {
			case NotificationService: return notificationManager;
			case DisplayService: return displayManager;
			case WindowService: return windowManager;
			case DownloadService: return Android.App.DownloadManager.FromContext (this);
			default: return null;
			}
		}

		// No resources are packed here: no drawable is found.
		public Drawable GetDrawable (int id) => null;

		public virtual void SetTheme (int resid) {}

		public virtual void StartActivity (Intent intent)
		{
			Starting?.Invoke (this, intent, -1);
		}

		// The host's side: no other apps or activities run here, so the host hears each activity
		// that is started, with the request code of a start for a result (else -1).
		internal static Action<Context, Intent, int> Starting;
	}

	public class ActivityNotFoundException : Java.Lang.Exception {
	}

	public abstract class BroadcastReceiver : Java.Lang.Object {
		protected BroadcastReceiver () {}
		protected BroadcastReceiver (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public abstract void OnReceive (Context context, Intent intent);
	}
}

namespace Android.Content.PM {
	public enum Permission {
		Denied = -1,
		Granted = 0,
	}

	public enum ComponentEnabledState {
		Default = 0,
		Enabled = 1,
		Disabled = 2,
	}

	[Flags]
	public enum ComponentEnableOption {
		DontKillApp = 1,
	}

	// The package's components keep the state that the app sets, on the device (a file beside the
	// app's files folder), and tell each one that it enables (such as the launcher icon's alias)
	// for the host to show; this device has no optional hardware features.
	public class PackageManager : Java.Lang.Object {
		public static event Action<ComponentName> ComponentEnabled;

		static string StatesPath => Path.Combine (Path.GetDirectoryName (Application.Context.FilesDir.AbsolutePath), "components.json");

		static Dictionary<string, ComponentEnabledState> States => File.Exists (StatesPath)
			? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, ComponentEnabledState>> (File.ReadAllText (StatesPath))
			: new Dictionary<string, ComponentEnabledState> ();

		public bool HasSystemFeature (string name) => false;

		public void SetComponentEnabledSetting (ComponentName componentName, ComponentEnabledState newState, ComponentEnableOption flags)
		{
			var states = States;
			if (newState == ComponentEnabledState.Enabled && GetComponentEnabledSetting (componentName) != newState)
				ComponentEnabled?.Invoke (componentName);
			states [componentName.ClassName] = newState;
			File.WriteAllText (StatesPath, System.Text.Json.JsonSerializer.Serialize (states));
		}

		public ComponentEnabledState GetComponentEnabledSetting (ComponentName componentName)
			=> States.TryGetValue (componentName.ClassName, out var state) ? state : ComponentEnabledState.Default;
	}
}

namespace Android.Content.Res {
	// The host's screen (as the Essentials stand-in's display): 1080 by 1920 pixels at density 3.
	public class Resources : Java.Lang.Object {
		public static Resources System { get; } = new Resources ();

		public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics {
			WidthPixels = 1080,
			HeightPixels = 1920,
			Density = 3,
			Xdpi = 480,
			Ydpi = 480,
		};

		// No resources are packed here: nothing is found (0).
		public int GetIdentifier (string name, string defType, string defPackage) => 0;

		public int GetDimensionPixelSize (int id) => 0;
	}
}
