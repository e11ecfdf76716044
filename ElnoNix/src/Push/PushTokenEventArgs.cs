/*
 * Event data holding one string, fixed at construction and read through P0.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	public partial class PushTokenEventArgs : global::System.EventArgs {

		public PushTokenEventArgs (string p0)
		{
			this.p0 = p0;
		}

		string p0;
		public string P0 {
			get { return p0; }
		}
	}
}
