namespace Platform.Library.Droid.Services
{
    using Android.Content;

    /// <summary>
    ///     This interface is used for defining a service that has access to the current Android <see cref="Context"/>.
    /// </summary>
    public interface IContextAccessor
    {
        /// <summary>
        ///     The current app context.
        /// </summary>
        Context Context
        {
            // Services that need an Android Context take it through this property rather than
            // holding one themselves.
            get;
        }
    }
}
