using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix {
	/// <summary>
	/// The SDK's entry point: takeOff creates the one shared instance with its components and hands
	/// it to the ready callback. The managed peer keeps that instance, its options and its
	/// PushManager, so what the app reads from it is what takeOff made.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/UAirship", DoNotGenerateAcw=true)]
	public partial class UAirship : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/UAirship", typeof (UAirship));

		static UAirship sharedAirship;

		readonly global::ElnoNix.AirshipConfigOptions airshipConfigOptions;
		readonly global::ElnoNix.Push.PushManager pushManager;

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected UAirship (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		UAirship (global::Android.App.Application application, global::ElnoNix.AirshipConfigOptions options) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			airshipConfigOptions = options;
			pushManager = new global::ElnoNix.Push.PushManager (application, new global::ElnoNix.PreferenceDataStore (application), options, null, null);
		}

		/// <summary>
		/// True once takeOff has made the shared instance.
		/// </summary>
		public static bool IsFlying {
			[global::Android.Runtime.Register ("isFlying", "()Z", "")]
			get { return sharedAirship != null; }
		}

		public virtual global::ElnoNix.AirshipConfigOptions AirshipConfigOptions {
			[global::Android.Runtime.Register ("getAirshipConfigOptions", "()Lcom/elnonix/AirshipConfigOptions;", "")]
			get { return airshipConfigOptions; }
		}

		public virtual global::ElnoNix.Push.PushManager PushManager {
			[global::Android.Runtime.Register ("getPushManager", "()Lcom/elnonix/push/PushManager;", "")]
			get { return pushManager; }
		}

		/// <summary>
		/// The instance that takeOff made; null before takeOff.
		/// </summary>
		[global::Android.Runtime.Register ("shared", "()Lcom/elnonix/UAirship;", "")]
		public static global::ElnoNix.UAirship Shared ()
		{
			return sharedAirship;
		}

		/// <summary>
		/// Makes the shared instance from the application and options, then calls readyCallback
		/// with it. Only the first takeOff makes an instance; a later one is ignored.
		/// </summary>
		[global::Android.Runtime.Register ("takeOff", "(Landroid/app/Application;Lcom/elnonix/AirshipConfigOptions;Lcom/elnonix/UAirship$OnReadyCallback;)V", "")]
		public static void TakeOff (global::Android.App.Application application, global::ElnoNix.AirshipConfigOptions options, Action<global::ElnoNix.UAirship> readyCallback)
		{
			if (sharedAirship != null)
				return;
			sharedAirship = new UAirship (application, options);
			if (readyCallback != null)
				readyCallback (sharedAirship);
		}
	}
}
