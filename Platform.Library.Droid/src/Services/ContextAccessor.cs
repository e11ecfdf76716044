/*
 * Exposes the Android application context, read from Application.Context on every access.
 */
using Android.App;
using Android.Content;

namespace Platform.Library.Droid.Services
{
    public class ContextAccessor : IContextAccessor
    {
        public Context Context => Application.Context;
    }
}
