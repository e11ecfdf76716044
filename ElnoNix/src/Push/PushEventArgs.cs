/*
 * Event data that carries a push message and a flag. Both are set once in the constructor and are
 * read-only afterwards.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	public partial class PushEventArgs : global::System.EventArgs {

		public PushEventArgs (global::ElnoNix.Push.PushMessage p0, bool p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		global::ElnoNix.Push.PushMessage p0;
		public global::ElnoNix.Push.PushMessage P0 {
			get { return p0; }
		}

		bool p1;
		public bool P1 {
			get { return p1; }
		}
	}
}
