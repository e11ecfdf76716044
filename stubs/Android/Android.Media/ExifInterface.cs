// Stands in for Mono.Android (Android.Media.ExifInterface): a photo's EXIF tags. No EXIF reader
// here: every tag reads as its default (a photo stands upright).
using System.IO;

namespace Android.Media {
	public enum Orientation {
		Undefined = 0,
		Normal = 1,
		Rotate180 = 3,
		Rotate90 = 6,
		Rotate270 = 8,
	}

	public class ExifInterface : Java.Lang.Object {
		public const string TagOrientation = "Orientation";

		public ExifInterface (Stream inputStream) {}

		public int GetAttributeInt (string tag, int defaultValue) => defaultValue;
	}
}
