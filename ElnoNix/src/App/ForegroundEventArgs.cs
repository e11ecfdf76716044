/*
 * Carries the long passed to OnForeground; P0 returns it unchanged.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.App {
	public partial class ForegroundEventArgs : global::System.EventArgs {

		public ForegroundEventArgs (long p0)
		{
			this.p0 = p0;
		}

		long p0;
		public long P0 {
			get { return p0; }
		}
	}
}
