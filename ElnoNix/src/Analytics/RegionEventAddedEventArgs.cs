/*
 * Carries the RegionEvent from OnRegionEventAdded to .NET handlers. P0 is read-only and returns it
 * unchanged, null included.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Analytics {
	public partial class RegionEventAddedEventArgs : global::System.EventArgs {

		public RegionEventAddedEventArgs (global::ElnoNix.Location.RegionEvent p0)
		{
			this.p0 = p0;
		}

		global::ElnoNix.Location.RegionEvent p0;
		public global::ElnoNix.Location.RegionEvent P0 {
			get { return p0; }
		}
	}
}
