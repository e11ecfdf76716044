/*
 * Managed peer for a Java FrameLayout subclass. Its nested IListener interface lets Java report on
 * a view: OnDismissed receives the view, and OnDragStateChanged receives the view plus an int.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Iam.Banner {
	[global::Android.Runtime.Register ("com/elnonix/iam/banner/BannerDismissLayout", DoNotGenerateAcw=true)]
	public class BannerDismissLayout : global::Android.Widget.FrameLayout {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/banner/BannerDismissLayout", typeof (BannerDismissLayout));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java view handle; transfer decides whether this wrapper takes over the
		/// reference.
		/// </summary>
		protected BannerDismissLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The interface is nested because the Java type is the inner interface
		/// BannerDismissLayout$Listener.
		/// </summary>
		[global::Android.Runtime.Register ("com/elnonix/iam/banner/BannerDismissLayout$Listener", DoNotGenerateAcw=true)]
		public interface IListener : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
			[global::Android.Runtime.Register ("onDismissed", "(Landroid/view/View;)V", "")]
			void OnDismissed (global::Android.Views.View p0);

			/// <summary>
			/// The signature (Landroid/view/View;I)V means a View and an int in, and a void return.
			/// </summary>
			[global::Android.Runtime.Register ("onDragStateChanged", "(Landroid/view/View;I)V", "")]
			void OnDragStateChanged (global::Android.Views.View p0, int p1);
		}
	}
}
