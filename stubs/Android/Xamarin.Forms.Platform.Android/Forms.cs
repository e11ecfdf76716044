// Stands in for Xamarin.Forms.Platform.Android (Forms.Init): a headless Forms platform. Nothing is
// drawn: Forms runs its pages, bindings and navigation, the main thread is the main Looper's
// queue, timers run on System.Threading, animations jump to their end (as on a device with
// animations off), a URI to open is started as an ACTION_VIEW activity, which the host hears, and
// the expression search that a relative layout's bounds constraints use finds the views that an
// expression reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms {
	public static class Forms {
		public static bool IsInitialized { get; private set; }

		public static Context Context { get; private set; }

		public static void Init (Context activity, Bundle bundle)
		{
			if (Looper.MainLooper == null)
				Looper.PrepareMainLooper ();
			Context = activity;
			Device.PlatformServices = new PlatformServices (activity);
			Device.SetIdiom (TargetIdiom.Phone);
			DependencyService.RegisterSingleton<ISystemResourcesProvider> (new SystemResourcesProvider ());
			DependencyService.RegisterSingleton<IDeserializer> (new Deserializer ());
			ExpressionSearch.Default = new FieldSearch ();
			RegisterExports ();
			IsInitialized = true;
		}

		// The renderers and effects that the loaded assemblies export, as Android's Forms.Init
		// registers them: an effect is found by its assembly's resolution group and its name. No
		// renderer is made for a view here, but by the host for what it types into.
		static void RegisterExports ()
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				Registrar.RegisterRenderers (assembly.GetCustomAttributes<ExportRendererAttribute> ().ToArray ());
				var group = assembly.GetCustomAttributesData ().FirstOrDefault (a => a.AttributeType == typeof (ResolutionGroupNameAttribute))?.ConstructorArguments [0].Value as string;
				if (group != null)
					Registrar.RegisterEffects (group, assembly.GetCustomAttributes<ExportEffectAttribute> ().ToArray ());
			}
		}

		sealed class PlatformServices : IPlatformServices {
			static readonly HttpClient http = new HttpClient ();
			readonly Context context;

			public PlatformServices (Context context)
			{
				this.context = context;
			}

			public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;

			public OSAppTheme RequestedTheme => OSAppTheme.Light;

			public string RuntimePlatform => Device.Android;

			public void BeginInvokeOnMainThread (Action action) => Looper.MainLooper.Post (action);

			public Ticker CreateTicker () => new HeadlessTicker ();

			public Assembly [] GetAssemblies () => AppDomain.CurrentDomain.GetAssemblies ();

			public string GetHash (string input) => GetMD5Hash (input);

			public string GetMD5Hash (string input) => Convert.ToHexString (MD5.HashData (Encoding.UTF8.GetBytes (input))).ToLowerInvariant ();

			// Android's sizes, in scaled pixels.
			public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes)
			{
				switch (size) {
				case NamedSize.Micro: return 10;
				case NamedSize.Small: return 14;
				case NamedSize.Medium: return 17;
				case NamedSize.Large: return 22;
				case NamedSize.Body: return 16;
				case NamedSize.Caption: return 12;
				case NamedSize.Header: return 96;
				case NamedSize.Subtitle: return 16;
				case NamedSize.Title: return 24;
				default: return 14;
				}
			}

			public Color GetNamedColor (string name) => Color.Default;

			public Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync (uri, cancellationToken);

			// The app's own store (Forms keeps its image cache there): a folder beside the app's files.
			public IIsolatedStorageFile GetUserStoreForApplication () => new UserStore (Path.Combine (Path.GetDirectoryName (context.FilesDir.AbsolutePath), "isolated"));

			public void OpenUriAction (Uri uri) => context.StartActivity (new Intent (Intent.ActionView, global::Android.Net.Uri.Parse (uri.ToString ())).AddFlags (ActivityFlags.NewTask));

			public void StartTimer (TimeSpan interval, Func<bool> callback)
			{
				Timer timer = null;
				timer = new Timer (_ => BeginInvokeOnMainThread (() => {
					if (!callback ())
						timer.Dispose ();
				}), null, interval, interval);
			}

			public void QuitApplication () => (context as global::Android.App.Activity)?.Finish ();

			// No renderer measures a view: each takes the same small size.
			public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest (new Size (100, 40));
		}

		// No screen: animations run as on a device with animations turned off, to their end at once.
		sealed class UserStore : IIsolatedStorageFile {
			readonly string root;

			public UserStore (string root)
			{
				this.root = root;
				Directory.CreateDirectory (root);
			}

			string Full (string path) => Path.Combine (root, path);

			public Task CreateDirectoryAsync (string path) => Task.FromResult (Directory.CreateDirectory (Full (path)));

			public Task<bool> GetDirectoryExistsAsync (string path) => Task.FromResult (Directory.Exists (Full (path)));

			public Task<bool> GetFileExistsAsync (string path) => Task.FromResult (File.Exists (Full (path)));

			public Task<DateTimeOffset> GetLastWriteTimeAsync (string path) => Task.FromResult (new DateTimeOffset (File.GetLastWriteTimeUtc (Full (path))));

			public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access) => Task.FromResult<Stream> (File.Open (Full (path), mode, access));

			public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream> (File.Open (Full (path), mode, access, share));
		}

		sealed class HeadlessTicker : Ticker {
			public override bool SystemEnabled => false;

			protected override void EnableTimer () => Device.BeginInvokeOnMainThread (SendFinish);

			protected override void DisableTimer () {}
		}

		// The objects of a type that an expression reads from the fields of its captured values
		// (such as the views of a constraint's lambda).
		sealed class FieldSearch : ExpressionVisitor, IExpressionSearch {
			readonly List<object> found = new List<object> ();
			Type type;

			public List<T> FindObjects<T> (Expression expression) where T : class
			{
				lock (found) {
					found.Clear ();
					type = typeof (T);
					Visit (expression);
					return found.OfType<T> ().ToList ();
				}
			}

			protected override Expression VisitMember (MemberExpression node)
			{
				if (node.Expression is ConstantExpression constant && node.Member is FieldInfo field) {
					var value = field.GetValue (constant.Value);
					if (type.IsInstanceOfType (value) && !found.Contains (value))
						found.Add (value);
				}
				return base.VisitMember (node);
			}
		}

		// Android's own styles and sizes are the renderers'; none here.
		sealed class SystemResourcesProvider : ISystemResourcesProvider {
			public IResourceDictionary GetSystemResources () => new ResourceDictionary ();
		}

		// Application.Properties, kept in PropertyStore.forms in the app's data folder: the one that
		// XAMARIN_ESSENTIALS_DATA names, else the app's folder of the user's local application data.
		sealed class Deserializer : IDeserializer {
			static string FilePath {
				get {
					var folder = System.Environment.GetEnvironmentVariable ("XAMARIN_ESSENTIALS_DATA");
					if (string.IsNullOrEmpty (folder))
						folder = Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.LocalApplicationData), Assembly.GetEntryAssembly ()?.GetName ().Name ?? "app");
					return Path.Combine (folder, "PropertyStore.forms");
				}
			}

			public Task<IDictionary<string, object>> DeserializePropertiesAsync ()
			{
				if (!File.Exists (FilePath))
					return Task.FromResult<IDictionary<string, object>> (null);
				using (var stream = File.OpenRead (FilePath))
					return Task.FromResult ((IDictionary<string, object>) new DataContractSerializer (typeof (Dictionary<string, object>)).ReadObject (stream));
			}

			// As on Android, properties holding a value of a type the serializer doesn't know (such as
			// an enum) are not written, and the file keeps what it had.
			public Task SerializePropertiesAsync (IDictionary<string, object> properties)
			{
				var written = new MemoryStream ();
				try {
					new DataContractSerializer (typeof (Dictionary<string, object>)).WriteObject (written, new Dictionary<string, object> (properties));
				} catch (SerializationException) {
					return Task.CompletedTask;
				}
				Directory.CreateDirectory (Path.GetDirectoryName (FilePath));
				File.WriteAllBytes (FilePath, written.ToArray ());
				return Task.CompletedTask;
			}
		}
	}
}
