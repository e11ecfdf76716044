using Java.Lang;

namespace ElnoNix.Push.InApp.View
{
    /// <summary>
    /// Static class for IBanner extension methods.
    /// </summary>
    public static class IBannerExtensions
	{
		/// <summary>
		/// A convenience overload that lets callers pass a .NET string instead of an ICharSequence.
		/// A null string is passed through as null.
		/// </summary>
		public static void SetText(this global::ElnoNix.Push.InApp.View.IBanner self, string p0)
		{
			var __p0 = p0 == null ? null : new Java.Lang.String(p0);
			self.SetText(__p0);
			// The temporary Java string is disposed once the call returns, so its handle is not
			// held until finalization.
			if (__p0 != null)
				__p0.Dispose();
		}

	}
}
