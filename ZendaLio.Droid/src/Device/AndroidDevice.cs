using ZendaLio.Portable.Device;

namespace ZendaLio.Droid.Device
{
    ///<summary>
    /// Implements IDevice for Xamarin.Android.
    ///</summary>
    public class AndroidDevice : IDevice
    {
        ///<summary>
        /// Constructor
        ///</summary>
        public AndroidDevice()
            : base()
        {
            // Display is a snapshot taken when this object is created.
            Display = new AndroidDisplay();
        }

        #region IDevice implementation

        public IDisplay Display { get; set; }

        #endregion
    }
}
