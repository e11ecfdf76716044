/*
 * Binds the Java view com/elnonix/iam/view/InAppButtonLayout, a LinearLayout subclass, together
 * with its nested click-listener interface. Instances come only from wrapping existing Java views.
 * The interface lets a managed object receive the clicked view along with the button data.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Iam.View {
	[global::Android.Runtime.Register ("com/elnonix/iam/view/InAppButtonLayout", DoNotGenerateAcw=true)]
	public class InAppButtonLayout : global::Android.Widget.LinearLayout {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/view/InAppButtonLayout", typeof (InAppButtonLayout));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected InAppButtonLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Mirrors the nested Java interface InAppButtonLayout$ButtonClickListener. The registered
		/// signature ties OnButtonClicked to onButtonClicked(View, ButtonInfo), and p0 and p1
		/// arrive in that order.
		/// </summary>
		[global::Android.Runtime.Register ("com/elnonix/iam/view/InAppButtonLayout$ButtonClickListener", DoNotGenerateAcw=true)]
		public interface IButtonClickListener : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
			[global::Android.Runtime.Register ("onButtonClicked", "(Landroid/view/View;Lcom/elnonix/iam/ButtonInfo;)V", "")]
			void OnButtonClicked (global::Android.Views.View p0, global::ElnoNix.Iam.ButtonInfo p1);
		}
	}
}
