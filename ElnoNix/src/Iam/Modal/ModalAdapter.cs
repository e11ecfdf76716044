/*
 * Wraps the Java ModalAdapter class. Managed code cannot construct it directly and obtains
 * instances through the static NewAdapter factory, which passes an InAppMessage to Java and wraps
 * the adapter it returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

#nullable restore
namespace ElnoNix.Iam.Modal {
	[global::Android.Runtime.Register ("com/elnonix/iam/modal/ModalAdapter", DoNotGenerateAcw=true)]
	public class ModalAdapter : global::ElnoNix.Iam.Modal.MediaDisplayAdapter {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.iam.modal']/class[@name='ModalAdapter']"
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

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
		/// The only constructor, used when the runtime wraps an adapter object that Java has
		/// already created.
		/// </summary>
		protected ModalAdapter (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("newAdapter", "(Lcom/elnonix/iam/InAppMessage;)Lcom/elnonix/iam/modal/ModalAdapter;", "")]
		public static unsafe global::ElnoNix.Iam.Modal.ModalAdapter NewAdapter (global::ElnoNix.Iam.InAppMessage? p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Calls Java's static newAdapter through the shared member table; a null message is
			// passed as a zero handle.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("newAdapter.(Lcom/elnonix/iam/InAppMessage;)Lcom/elnonix/iam/modal/ModalAdapter;", __args);
			// TransferLocalRef lets the returned wrapper own the local reference; the
			// null-forgiving operator only silences the nullable warning.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Modal.ModalAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/modal/ModalAdapter", typeof (ModalAdapter));
	}
}
