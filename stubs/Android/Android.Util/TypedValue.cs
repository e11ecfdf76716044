// Stands in for Mono.Android (Android.Util.TypedValue): dimensions in pixels for the screen's
// density.
namespace Android.Util {
	public enum ComplexUnitType {
		Px = 0,
		Dip = 1,
		Sp = 2,
		Pt = 3,
		In = 4,
		Mm = 5,
	}

	public class TypedValue : Java.Lang.Object {
		public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			switch (unit) {
			case ComplexUnitType.Dip:
			// Sp uses Density here; Android uses ScaledDensity, which carries the font scale.
			case ComplexUnitType.Sp:
				return value * metrics.Density;
			case ComplexUnitType.Pt:
				return value * metrics.Xdpi / 72;
			case ComplexUnitType.In:
				return value * metrics.Xdpi;
			case ComplexUnitType.Mm:
				return value * metrics.Xdpi / 25.4f;
			default:
				return value;
			}
		}
	}
}
