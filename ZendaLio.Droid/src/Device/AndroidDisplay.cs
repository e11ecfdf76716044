using ZendaLio.Portable.Device;
using Android.App;
using Android.Util;

namespace ZendaLio.Droid.Device
{
    ///<summary>
    /// Implements IDisplay for Xamarin.Android
    ///</summary>
    public class AndroidDisplay : IDisplay
    {
        /// <summary>
        /// The values are read once here, so later rotation or configuration changes are not
        /// reflected.
        /// </summary>
        public AndroidDisplay()
        {
            var deviceMetrics = Metrics;
            HeightPixels = deviceMetrics.HeightPixels;
            WidthPixels = deviceMetrics.WidthPixels;
            Xdpi = deviceMetrics.Xdpi;
            Ydpi = deviceMetrics.Ydpi;
            // Density is pixels per dp; 2.0 means 1 dp is 2 px.
            Scale = deviceMetrics.Density;
        }

        public static DisplayMetrics Metrics
        {
            get
            {
                // Uses the application context, so no activity is needed.
                return Application.Context.Resources.DisplayMetrics;
            }
        }

        public override string ToString()
        {
            return string.Format("[Screen: Height={0}px, Width={1}px, Xdpi={2:0.0}, Ydpi={3:0.0}]", HeightPixels, WidthPixels, Xdpi, Ydpi);
        }

        #region IDisplay implementation

        /// <summary>
        /// Height in pixels
        /// </summary>
        /// <value>The height pixels.</value>
        public int HeightPixels { get; }
        /// <summary>
        /// Width in pixels
        /// </summary>
        /// <value>The width pixels.</value>
        public int WidthPixels { get; }
        /// <summary>
        /// Horizontal DPI
        /// </summary>
        public double Xdpi { get; }
        /// <summary>
        /// Vertical DPI
        /// </summary>
        public double Ydpi { get; }
        /// <summary>
        /// Scaling factor
        /// </summary>
        public double Scale { get; }

        #endregion
    }
}
