/*
 * Takes a snapshot of the application's display metrics and stores it in read-only properties when
 * the object is constructed.
 */
using Android.Util;
using ZendaLio.Portable.Device;

namespace Platform.Library.Droid.Services
{
    public class AndroidDisplay : IDisplay
    {
        public AndroidDisplay()
        {
            // Read once, so the stored values do not change when the screen later rotates or
            // resizes. The static Metrics property is read fresh on each access.
            var metrics = Metrics;

            HeightPixels = metrics.HeightPixels;
            WidthPixels = metrics.WidthPixels;
            Xdpi = metrics.Xdpi;
            Ydpi = metrics.Ydpi;
            // Scale takes the metrics' density, the ratio of physical pixels to
            // density-independent pixels.
            Scale = metrics.Density;
        }

        public static DisplayMetrics Metrics => Android.App.Application.Context.Resources.DisplayMetrics;

        public override string ToString()
        {
            // The dpi values are shown to one decimal place, for example "[Screen: Height=1920px,
            // Width=1080px, Xdpi=420.0, Ydpi=420.0]".
            return string.Format("[Screen: Height={0}px, Width={1}px, Xdpi={2:0.0}, Ydpi={3:0.0}]", HeightPixels, WidthPixels, Xdpi, Ydpi);
        }

        public int HeightPixels { get; }
        public int WidthPixels { get; }
        public double Xdpi { get; }
        public double Ydpi { get; }
        public double Scale { get; }
    }
}
