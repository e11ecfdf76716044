/*
 * Carries the string from OnScreenTracked; P0 returns it unchanged, null included.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Analytics {
	public partial class ScreenTrackedEventArgs : global::System.EventArgs {

		public ScreenTrackedEventArgs (string p0)
		{
			this.p0 = p0;
		}

		string p0;
		public string P0 {
			get { return p0; }
		}
	}
}
