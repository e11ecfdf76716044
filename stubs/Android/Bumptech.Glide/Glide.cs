// Stands in for glidex (Bumptech.Glide, the Glide binding, and Android.Glide, glidex.forms): image
// loading into Android views. Nothing draws here: Glide keeps its disk cache folder and the
// requests that the app builds, and the Forms handler keeps the app's request builder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Widget;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Engine.Cache;
using Xamarin.Forms;

namespace Bumptech.Glide {
	public class Glide : Java.Lang.Object {
		static Glide instance;

		Glide (GlideBuilder builder)
		{
			Builder = builder;
		}

		public GlideBuilder Builder { get; }

		public static Glide Get (Context context) => instance ??= new Glide (new GlideBuilder ());

		public static void Init (Context context, GlideBuilder builder)
		{
			instance = new Glide (builder);
		}

		// The default disk cache folder, in the app's cache folder.
		public static Java.IO.File GetPhotoCacheDir (Context context)
		{
			var folder = Path.Combine (Path.GetDirectoryName (context.FilesDir.AbsolutePath), "cache", "image_manager_disk_cache");
			Directory.CreateDirectory (folder);
			return new Java.IO.File (folder);
		}

		// No images are held in memory here.
		public void ClearMemory () {}
	}

	public sealed class GlideBuilder : Java.Lang.Object {
		public DiskLruCacheFactory DiskCache { get; private set; }

		public GlideBuilder SetDiskCache (DiskLruCacheFactory diskCacheFactory)
		{
			DiskCache = diskCacheFactory;
			return this;
		}
	}

	public class RequestBuilder : Java.Lang.Object {
		public Java.Lang.Object Model { get; private set; }

		public DecodeFormat DecodeFormat { get; private set; }

		public RequestBuilder Load (Java.Lang.Object model)
		{
			Model = model;
			return this;
		}

		public RequestBuilder Format (DecodeFormat format)
		{
			DecodeFormat = format;
			return this;
		}
	}
}

namespace Bumptech.Glide.Load {
	public enum DecodeFormat {
		PreferArgb8888,
		PreferRgb565,
	}
}

namespace Bumptech.Glide.Load.Engine {
	// The code imports this namespace and uses nothing from it.
	static class NamespaceMarker {
	}
}

namespace Bumptech.Glide.Load.Engine.Cache {
	// A disk cache of the given size in diskCacheFolder/diskCacheName; the folder is made.
	public class DiskLruCacheFactory : Java.Lang.Object {
		public DiskLruCacheFactory (string diskCacheFolder, string diskCacheName, long diskCacheSize)
		{
			Folder = Path.Combine (diskCacheFolder, diskCacheName);
			Size = diskCacheSize;
			Directory.CreateDirectory (Folder);
		}

		public string Folder { get; }

		public long Size { get; }
	}
}

namespace Bumptech.Glide.Load.Model {
	public interface IHeaders : Android.Runtime.IJavaObject {
		IDictionary<string, string> Headers { get; }
	}

	public interface ILazyHeaderFactory : Android.Runtime.IJavaObject {
		string BuildHeader ();
	}

	// Headers whose values may be built when the request is made.
	public sealed class LazyHeaders : Java.Lang.Object, IHeaders {
		readonly List<(string Key, Func<string> Value)> headers;

		LazyHeaders (List<(string, Func<string>)> headers)
		{
			this.headers = headers;
		}

		public IDictionary<string, string> Headers {
			get {
				var built = new Dictionary<string, string> ();
				foreach (var (key, value) in headers) {
					var text = value ();
					if (!string.IsNullOrEmpty (text))
						built [key] = text;
				}
				return built;
			}
		}

		public sealed class Builder : Java.Lang.Object {
			readonly List<(string, Func<string>)> headers = new List<(string, Func<string>)> ();

			public Builder SetHeader (string key, string value)
			{
				headers.Add ((key, () => value));
				return this;
			}

			public Builder SetHeader (string key, ILazyHeaderFactory factory)
			{
				headers.Add ((key, factory.BuildHeader));
				return this;
			}

			public LazyHeaders Build () => new LazyHeaders (new List<(string, Func<string>)> (headers));
		}
	}

	public class GlideUrl : Java.Lang.Object {
		public GlideUrl (string url, IHeaders headers)
		{
			Url = url;
			Headers = headers;
		}

		public string Url { get; }

		public IHeaders Headers { get; }
	}
}

namespace Bumptech.Glide.Load.Resource.Bitmap {
	// The code imports this namespace and uses nothing from it.
	static class NamespaceMarker {
	}
}

namespace Bumptech.Glide.Request {
	// The code imports this namespace and uses nothing from it.
	static class NamespaceMarker {
	}
}

namespace Bumptech.Glide.Request.Target {
	// The code imports this namespace and uses nothing from it.
	static class NamespaceMarker {
	}
}

namespace Android.Glide {
	public interface IGlideHandler {
		bool Build (ImageView imageView, ImageSource source, Bumptech.Glide.RequestBuilder builder, CancellationToken token);
	}

	public static class Forms {
		public static Activity Activity { get; private set; }

		public static IGlideHandler GlideHandler { get; private set; }

		public static void Init (Activity activity, IGlideHandler handler = null, bool debug = false)
		{
			Activity = activity;
			GlideHandler = handler;
		}
	}
}
