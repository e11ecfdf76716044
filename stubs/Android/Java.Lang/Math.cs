// Stands in for Mono.Android (Java.Lang.Math): the smaller or larger of two floats.
namespace Java.Lang {
	public static class Math {
		public static float Min (float a, float b) => System.Math.Min (a, b);

		public static float Max (float a, float b) => System.Math.Max (a, b);
	}
}
