/*
 * Reads three values from the Java ApplicationMetrics object: a boolean, an int and a long, each
 * through its own Java getter. Each property getter asks `_members` to find and invoke the
 * matching Java method by name and signature. The static `n_` callbacks carry Java calls on a
 * managed peer back into the virtual properties, so a managed subclass override answers them.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace ElnoNix {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix']/class[@name='ApplicationMetrics']"
	[global::Android.Runtime.Register ("com/elnonix/ApplicationMetrics", DoNotGenerateAcw=true)]
	public class ApplicationMetrics : global::ElnoNix.AirshipComponent {
		/// <summary>
		/// Handle of the Java class `com/elnonix/ApplicationMetrics`, shared through `_members`.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base JNI plumbing the member table for `com/elnonix/ApplicationMetrics`.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java handle; `transfer` decides who owns the reference.
		/// </summary>
		protected ApplicationMetrics (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getAppVersionUpdated;
		#pragma warning disable 0169
		static Delegate GetGetAppVersionUpdatedHandler ()
		{
			if (cb_getAppVersionUpdated == null)
				cb_getAppVersionUpdated = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetAppVersionUpdated);
			return cb_getAppVersionUpdated;
		}

		/// <summary>
		/// Java-to-managed entry for `getAppVersionUpdated`: resolves the peer without taking
		/// ownership and returns the managed property's value.
		/// </summary>
		static bool n_GetAppVersionUpdated (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.ApplicationMetrics __this = global::Java.Lang.Object.GetObject<global::ElnoNix.ApplicationMetrics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AppVersionUpdated;
		}
		#pragma warning restore 0169

		static Delegate cb_getCurrentAppVersion;
		#pragma warning disable 0169
		static Delegate GetGetCurrentAppVersionHandler ()
		{
			if (cb_getCurrentAppVersion == null)
				cb_getCurrentAppVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCurrentAppVersion);
			return cb_getCurrentAppVersion;
		}

		/// <summary>
		/// Java-to-managed entry for `getCurrentAppVersion`, returning the virtual property's int.
		/// </summary>
		static int n_GetCurrentAppVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.ApplicationMetrics __this = global::Java.Lang.Object.GetObject<global::ElnoNix.ApplicationMetrics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CurrentAppVersion;
		}
		#pragma warning restore 0169

		static Delegate cb_getLastOpenTimeMillis;
		#pragma warning disable 0169
		static Delegate GetGetLastOpenTimeMillisHandler ()
		{
			if (cb_getLastOpenTimeMillis == null)
				cb_getLastOpenTimeMillis = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetLastOpenTimeMillis);
			return cb_getLastOpenTimeMillis;
		}

		/// <summary>
		/// Java-to-managed entry for `getLastOpenTimeMillis`, returning the virtual property's
		/// long.
		/// </summary>
		static long n_GetLastOpenTimeMillis (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.ApplicationMetrics __this = global::Java.Lang.Object.GetObject<global::ElnoNix.ApplicationMetrics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LastOpenTimeMillis;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix']/class[@name='ApplicationMetrics']/method[@name='getAppVersionUpdated' and count(parameter)=0]"
		public virtual unsafe bool AppVersionUpdated {
			[Register ("getAppVersionUpdated", "()Z", "GetGetAppVersionUpdatedHandler")]
			get {
				// `()Z` means no arguments and a Java boolean result, which is why
				// InvokeVirtualBooleanMethod is used.
				const string __id = "getAppVersionUpdated.()Z";

				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix']/class[@name='ApplicationMetrics']/method[@name='getCurrentAppVersion' and count(parameter)=0]"
		public virtual unsafe int CurrentAppVersion {
			[Register ("getCurrentAppVersion", "()I", "GetGetCurrentAppVersionHandler")]
			get {
				// `()I` is a Java int result, which is read with InvokeVirtualInt32Method.
				const string __id = "getCurrentAppVersion.()I";

				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix']/class[@name='ApplicationMetrics']/method[@name='getLastOpenTimeMillis' and count(parameter)=0]"
		public virtual unsafe long LastOpenTimeMillis {
			[Register ("getLastOpenTimeMillis", "()J", "GetGetLastOpenTimeMillisHandler")]
			get {
				// `()J` is a Java long result, which is read with InvokeVirtualInt64Method.
				const string __id = "getLastOpenTimeMillis.()J";

				try {
					return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static table that ties the Java class name to this managed type; all three getters and
		/// the threshold properties read from it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/ApplicationMetrics", typeof (global::ElnoNix.ApplicationMetrics));
	}
}
