// Stands in for Mono.Android (Java.Lang.Runtime): the heap that the app may use, here the memory
// that this process may take.
namespace Java.Lang {
	public class Runtime : Object {
		static readonly Runtime current = new Runtime ();

		public static Runtime GetRuntime () => current;

		public long MaxMemory () => System.GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes;
	}
}
