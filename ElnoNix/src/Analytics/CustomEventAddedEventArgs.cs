/*
 * Carries the CustomEvent from OnCustomEventAdded to .NET handlers. P0 is read-only and holds
 * whatever was passed, null included.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Analytics {
	public partial class CustomEventAddedEventArgs : global::System.EventArgs {

		public CustomEventAddedEventArgs (global::ElnoNix.Analytics.CustomEvent p0)
		{
			this.p0 = p0;
		}

		global::ElnoNix.Analytics.CustomEvent p0;
		public global::ElnoNix.Analytics.CustomEvent P0 {
			get { return p0; }
		}
	}
}
