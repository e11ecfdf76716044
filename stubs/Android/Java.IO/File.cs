// Stands in for Mono.Android (Java.IO.File): a path.
namespace Java.IO {
	public class File : Java.Lang.Object {
		public File (string pathname)
		{
			AbsolutePath = System.IO.Path.GetFullPath (pathname);
		}

		public string AbsolutePath { get; }
	}
}
