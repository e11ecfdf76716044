namespace Platform.Library.Droid
{
    using System;

    /// <summary>
    ///     Defines an accessor for the type of lorbedor's main activity.
    /// </summary>
    public interface IMainActivityTypeAccessor
    {
        /// <summary>
        ///     The type of the main activity.
        /// </summary>
        Type MainActivityType
        {
            // Used to build the intent that opens lorbedor when the playback notification is
            // tapped.
            get;
        }
    }
}
