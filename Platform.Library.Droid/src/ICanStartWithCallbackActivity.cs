namespace Platform.Library.Droid
{
    using System;
    using Android.App;
    using Android.Content;

    /// <summary>
    ///     A service that can start a new activity with a result callback.
    /// </summary>
    public interface ICanStartWithCallbackActivity
    {
        /// <summary>
        ///     Starts the activity.
        /// </summary>
        /// <param name="intent">An Intent describing the activity to be started.</param>
        /// <param name="requestCode">If &gt;= 0, this code will be returned in
        /// {resultcallback} when the activity exits.</param>
        /// <param name="resultCallback">The callback.</param>
        void StartActivity(
            Intent intent,
            int requestCode,
            Action<int, Result, Intent> resultCallback);
    }
}
