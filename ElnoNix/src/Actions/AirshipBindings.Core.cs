/*
 * Exposes six Java classes from com/elnonix/actions to C# as peer wrappers: five subclasses of the
 * managed Action binding and one activity deriving from ThemedActivity. Each wrapper keeps a
 * static JniPeerMembers table keyed by its Java class name. Every managed method forwards to Java
 * by packing its arguments into a JniArgumentValue array and invoking through that table by a
 * name-and-signature key. Calls coming from Java start in a static n_ method, reached through a
 * lazily built delegate that the Register attribute names. That method looks up the managed peers
 * for the raw JNI handles and calls the public virtual member, so a managed override runs when
 * Java calls the method. Constructors create the Java object first and attach its reference to the
 * wrapper before the Java constructor finishes.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Actions {
	/// <summary>
	/// <para>Action to open the rich push inbox.</para>
	/// <para>This Action returns <c>ActionResult#newResult(Object)</c> with <c>Boolean<c>.TRUE</c> if
	/// the UI was opened. If the UI is already open, the message ID will be used to display the message.</para>
	/// <para>Expected argument values: Message ID as a <c>String</c>, or <c>MESSAGE_ID_PLACEHOLDER</c>.</para>
	/// <para>Accepted situations: <c>ActionArguments#PUSH_RECEIVED_SITUATION</c>, 
	/// <c>ActionArguments#PLACEMENT_SITUATION</c>, 
	/// <c>ActionArguments#WEB_VIEW_INVOCATION_SITUATION</c> and all user situations. The 
	/// <c>ActionArguments#PLACEMENT_SITUATION</c> is only accepted from an interactive type.</para>
	/// <para>Registry names: <c>DEFAULT_REGISTRY_NAME</c> and <c>DEFAULT_REGISTRY_SHORT_NAME</c></para>
	/// <para>Default predicate: Only accepts arguments when in the foreground or when the application
	/// is configured as opaque. This is to prevent applications from relaunching when receiving a push while
	/// running in the background. Additionally, the argument situation must not be <c>ActionArguments#MANUAL_INVOCATION_SITUATION</c>,
	/// <c>ActionArguments#PLACEMENT_SITUATION</c> or <c>ActionArguments#WEB_VIEW_INVOCATION_SITUATION</c>.</para></summary>
	[global::Android.Runtime.Register ("com/elnonix/actions/OpenRichPushInboxAction", DoNotGenerateAcw=true)]
	public class OpenRichPushInboxAction : global::ElnoNix.Actions.Action {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenRichPushInboxAction']/field[@name='DEFAULT_REGISTRY_NAME']"
		[Register ("DEFAULT_REGISTRY_NAME")]
		public  const string DefaultRegistryName = (string) "open_mc_action";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenRichPushInboxAction']/field[@name='DEFAULT_REGISTRY_SHORT_NAME']"
		[Register ("DEFAULT_REGISTRY_SHORT_NAME")]
		public  const string DefaultRegistryShortName = (string) "^mc";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenRichPushInboxAction']/field[@name='MESSAGE_ID_PLACEHOLDER']"
		[Register ("MESSAGE_ID_PLACEHOLDER")]
		public  const string MessageIdPlaceholder = (string) "auto";
		/// <summary>
		/// Shared by every instance of this wrapper. It ties the managed type to the Java class
		/// name and caches the JNI method and constructor IDs that the calls below look up by key.
		/// It is declared new to hide the base Action table, so lookups here resolve against this
		/// Java class.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/actions/OpenRichPushInboxAction", typeof (OpenRichPushInboxAction));
		/// <summary>
		/// Raw JNI handle of the Java class, read from the same table; new hides the base property
		/// of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning this class's own table makes base-class code that goes through JniPeerMembers
		/// resolve members on this Java class rather than on Action.
		/// </summary>
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, marks the class at which this binding stops, so the runtime
		/// can tell a plain instance from one created by a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type registered in the table. When an instance's runtime type differs from it,
		/// the virtual calls below are made non-virtually so a managed override does not re-enter
		/// itself.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example when GetObject meets a handle with
		/// no managed peer yet. transfer says whether the wrapper takes over the incoming reference
		/// or leaves it with the caller.
		/// </summary>
		protected OpenRichPushInboxAction (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenRichPushInboxAction']/constructor[@name='OpenRichPushInboxAction' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe OpenRichPushInboxAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is non-zero here only when a Java peer was attached before the body ran, as
			// when Java itself created the object. Creating a second Java instance would leave two
			// peers, so the constructor returns early.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing this.GetType() rather than a fixed type lets a managed subclass be
				// created as its own Java type. The reference returned here must reach the wrapper
				// before construction completes.
				Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// TransferLocalRef hands ownership of the new local reference to the wrapper. The
				// wrapper keeps its own lasting reference, so later calls on this instance have a
				// valid handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the ()V construction once the handle is in place. The order Start,
				// SetHandle, Finish keeps this instance bound to its peer before the Java side
				// finishes.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for Java-to-managed perform calls. Keeping it in a static field keeps it
		/// reachable after it is handed to JNI, and later requests reuse it.
		/// </summary>
		static Delegate cb_perform_Lcom_elnonix_actions_ActionArguments_;
		#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on Perform. The runtime asks it for a
		/// callback when wiring native methods for a managed subclass.
		/// </summary>
		static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler ()
		{
			// Built on first request only, then returned from the cache.
			if (cb_perform_Lcom_elnonix_actions_ActionArguments_ == null)
				cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_);
			return cb_perform_Lcom_elnonix_actions_ActionArguments_;
		}

		/// <summary>
		/// Entry point when Java calls perform on an object backed by managed code. Both incoming
		/// handles are borrowed from the JNI frame, hence DoNotTransfer. The result of the managed
		/// Perform, possibly an override, goes back to Java as a new local reference.
		/// </summary>
		static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.OpenRichPushInboxAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.OpenRichPushInboxAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A null ActionResult becomes IntPtr.Zero, which Java receives as null.
			return JNIEnv.ToLocalJniHandle (__this.Perform (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenRichPushInboxAction']/method[@name='perform' and count(parameter)=1 and parameter[1][@type='com.elnonix.actions.ActionArguments']]"
		[Register ("perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;", "GetPerform_Lcom_elnonix_actions_ActionArguments_Handler")]
		public override unsafe global::ElnoNix.Actions.ActionResult Perform (global::ElnoNix.Actions.ActionArguments p0)
		{
			// Key the shared table uses to find and cache the Java method ID. It must match the
			// JNI descriptor in the Register attribute, or the lookup fails.
			const string __id = "perform.(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;";
			try {
				// Room for the single argument on the stack, released when the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 reaches Java as a null reference instead of failing here. Otherwise
				// the wrapper's existing handle is passed without creating a new reference.
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				 // For an instance of exactly this type, the call dispatches virtually in Java.
				 // For a managed subclass, it runs this class's Java perform directly, so an
				 // override that calls base.Perform does not loop back into itself.
				 var __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The wrapper takes over the returned local reference; a null Java result gives a
				// null ActionResult.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	/// <summary>
	/// <para>Action that overlays the rich push message view.</para>
	/// <para>This Action returns <c>ActionResult#newResult(Object)</c> with <c>Boolean<c>.TRUE</c> if
	/// the UI was opened. If the UI is already open, the message ID will be used to display the message.</para>
	/// <para>Expected argument values: Message ID as a <c>String</c> or <c>MESSAGE_ID_PLACEHOLDER</c>.</para>
	/// <para>Accepted situations: <c>ActionArguments#PUSH_RECEIVED_SITUATION</c>, 
	/// <c>ActionArguments#PLACEMENT_SITUATION</c>, 
	/// <c>ActionArguments#WEB_VIEW_INVOCATION_SITUATION</c> and all user situations. The 
	/// <c>ActionArguments#PLACEMENT_SITUATION</c> is only accepted from an interactive type.</para>
	/// <para>Registry names: <c>DEFAULT_REGISTRY_NAME</c> and <c>DEFAULT_REGISTRY_SHORT_NAME</c></para>
	/// <para>Default predicate: Only accepts arguments when in the foreground or when the application
	/// is configured as opaque. This is to prevent applications from relaunching when receiving a push while
	/// running in the background. Additionally, the argument situation must not be <c>ActionArguments#MANUAL_INVOCATION_SITUATION</c> or <c>ActionArguments#PLACEMENT_SITUATION</c>
	/// or <c>ActionArguments#WEB_VIEW_INVOCATION_SITUATION</c>.</para></summary>
	[global::Android.Runtime.Register ("com/elnonix/actions/OverlayRichPushMessageAction", DoNotGenerateAcw=true)]
	public class OverlayRichPushMessageAction : global::ElnoNix.Actions.Action {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OverlayRichPushMessageAction']/field[@name='DEFAULT_REGISTRY_NAME']"
		[Register ("DEFAULT_REGISTRY_NAME")]
		public  const string DefaultRegistryName = (string) "open_mc_overlay_action";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OverlayRichPushMessageAction']/field[@name='DEFAULT_REGISTRY_SHORT_NAME']"
		[Register ("DEFAULT_REGISTRY_SHORT_NAME")]
		public  const string DefaultRegistryShortName = (string) "^mco";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OverlayRichPushMessageAction']/field[@name='MESSAGE_ID_PLACEHOLDER']"
		[Register ("MESSAGE_ID_PLACEHOLDER")]
		public  const string MessageIdPlaceholder = (string) "auto";
		/// <summary>
		/// Per-class table for the overlay action, separate from the inbox action's table even
		/// though both bind a perform with the same descriptor.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/actions/OverlayRichPushMessageAction", typeof (OverlayRichPushMessageAction));
		/// <summary>
		/// Handle of the overlay action's Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Lets inherited Action code resolve members against the overlay class.
		/// </summary>
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// JNI class handle at which this binding's dispatch stops.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Compared against the instance's runtime type to decide between virtual and non-virtual
		/// Java calls.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java overlay action must be given a managed wrapper.
		/// </summary>
		protected OverlayRichPushMessageAction (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OverlayRichPushMessageAction']/constructor[@name='OverlayRichPushMessageAction' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe OverlayRichPushMessageAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when a peer is already attached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java instance for the runtime type, which may be a managed subclass.
				Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// The wrapper becomes owner of the reference before the Java constructor is
				// finished.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Finishes construction only after the handle is set, as the inbox action does.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
		/// <summary>
		/// Callback cache for this class's perform. Being static and per class, it is separate from
		/// the field of the same name in the other actions.
		/// </summary>
		static Delegate cb_perform_Lcom_elnonix_actions_ActionArguments_;
		#pragma warning disable 0169
		/// <summary>
		/// Connector referenced by the Register attribute; creates the wrapper delegate once and
		/// then returns the cached one.
		/// </summary>
		static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler ()
		{
			if (cb_perform_Lcom_elnonix_actions_ActionArguments_ == null)
				cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_);
			return cb_perform_Lcom_elnonix_actions_ActionArguments_;
		}

		/// <summary>
		/// Java-side calls land here and are forwarded to the managed Perform, so a C# subclass
		/// override is the one that runs.
		/// </summary>
		static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Finds or creates the managed wrapper for the Java object without taking over its
			// borrowed reference.
			global::ElnoNix.Actions.OverlayRichPushMessageAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.OverlayRichPushMessageAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Converts the managed result back into a local JNI reference for Java to consume.
			return JNIEnv.ToLocalJniHandle (__this.Perform (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OverlayRichPushMessageAction']/method[@name='perform' and count(parameter)=1 and parameter[1][@type='com.elnonix.actions.ActionArguments']]"
		[Register ("perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;", "GetPerform_Lcom_elnonix_actions_ActionArguments_Handler")]
		public override unsafe global::ElnoNix.Actions.ActionResult Perform (global::ElnoNix.Actions.ActionArguments p0)
		{
			// Lookup key combining the method name and its JNI signature.
			const string __id = "perform.(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null arguments are forwarded as a Java null.
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				 // Virtual or non-virtual dispatch is chosen by comparing the runtime type with
				 // ThresholdType.
				 var __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Takes ownership of the returned local reference while wrapping it.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	/// <summary>
	/// <para>Rates the host application.</para>
	/// <para>Expected arguments: Null argument will attempt to extract the message from the config.
	/// String argument will display a prompt with the body as the message.
	/// JSON <c>Map</c> will display a prompt an optional title and body.</para>
	/// <para>Accepted Situations: <c>ActionArguments#PUSH_RECEIVED_SITUATION</c>, 
	/// <c>ActionArguments#PLACEMENT_SITUATION</c>, and all user situations. The 
	/// <c>ActionArguments#PLACEMENT_SITUATION</c> is only accepted from an interactive type.</para>
	/// <para>Registry names: <c>DEFAULT_REGISTRY_NAME</c> and <c>DEFAULT_REGISTRY_SHORT_NAME</c></para></summary>
	[global::Android.Runtime.Register ("com/elnonix/actions/RateAppAction", DoNotGenerateAcw=true)]
	public class RateAppAction : global::ElnoNix.Actions.Action {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppAction']/field[@name='BODY_KEY']"
		[Register ("BODY_KEY")]
		public  const string BodyKey = (string) "body";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppAction']/field[@name='DEFAULT_REGISTRY_NAME']"
		[Register ("DEFAULT_REGISTRY_NAME")]
		public  const string DefaultRegistryName = (string) "rate_app_action";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppAction']/field[@name='DEFAULT_REGISTRY_SHORT_NAME']"
		[Register ("DEFAULT_REGISTRY_SHORT_NAME")]
		public  const string DefaultRegistryShortName = (string) "^ra";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppAction']/field[@name='SHOW_LINK_PROMPT_KEY']"
		[Register ("SHOW_LINK_PROMPT_KEY")]
		public  const string ShowLinkPromptKey = (string) "show_link_prompt";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppAction']/field[@name='SHOW_RATE_APP_INTENT_ACTION']"
		[Register ("SHOW_RATE_APP_INTENT_ACTION")]
		public  const string ShowRateAppIntentAction = (string) "com.elnonix.actions.SHOW_RATE_APP_INTENT_ACTION";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppAction']/field[@name='TITLE_KEY']"
		[Register ("TITLE_KEY")]
		public  const string TitleKey = (string) "title";
		/// <summary>
		/// Table for the rate-app action. Its constants BodyKey and TitleKey name the map entries
		/// described in the summary.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/actions/RateAppAction", typeof (RateAppAction));
		/// <summary>
		/// Raw handle of the rate-app action's Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Points inherited member lookups at the rate-app action's Java class.
		/// </summary>
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle used as the dispatch boundary for this binding.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type that marks where non-virtual dispatch starts for subclasses.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java rate-app action; the runtime uses it when a handle has no managed
		/// peer yet.
		/// </summary>
		protected RateAppAction (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppAction']/constructor[@name='RateAppAction' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe RateAppAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when Java created the object and a peer is already bound.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Starts creating the Java object for whatever managed type is being constructed.
				Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// Binds the new reference to this wrapper before the Java constructor completes.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the no-argument Java construction.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
		/// <summary>
		/// Holds the delegate that JNI calls for perform on managed subclasses of the rate-app
		/// action.
		/// </summary>
		static Delegate cb_perform_Lcom_elnonix_actions_ActionArguments_;
		#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the perform callback; the Register attribute refers to it by name.
		/// </summary>
		static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler ()
		{
			if (cb_perform_Lcom_elnonix_actions_ActionArguments_ == null)
				cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_);
			return cb_perform_Lcom_elnonix_actions_ActionArguments_;
		}

		/// <summary>
		/// Bridges a Java perform call to the managed Perform. Every handle is borrowed, and the
		/// result is returned as a new local reference.
		/// </summary>
		static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.RateAppAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.RateAppAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A null managed result maps to a null Java reference.
			return JNIEnv.ToLocalJniHandle (__this.Perform (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppAction']/method[@name='perform' and count(parameter)=1 and parameter[1][@type='com.elnonix.actions.ActionArguments']]"
		[Register ("perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;", "GetPerform_Lcom_elnonix_actions_ActionArguments_Handler")]
		public override unsafe global::ElnoNix.Actions.ActionResult Perform (global::ElnoNix.Actions.ActionArguments p0)
		{
			// Must stay in step with the JNI descriptor registered on Perform.
			const string __id = "perform.(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument reaches Java as null. This matters here because the summary
				// gives a null argument its own meaning, taking the message from the config.
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				 // Calls the Java perform, virtually unless this is a managed subclass.
				 var __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The wrapper owns the returned reference; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	/// <summary>
	/// <para>Helper activity used in conjunction with RateAppAction to show a dialog.</para></summary>
	[global::Android.Runtime.Register ("com/elnonix/actions/RateAppActivity", DoNotGenerateAcw=true)]
	public class RateAppActivity : global::ElnoNix.MessageCenter.ThemedActivity {
		/// <summary>
		/// Table for the activity. It derives from ThemedActivity, not from Action, so it binds
		/// lifecycle and click methods rather than perform.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/actions/RateAppActivity", typeof (RateAppActivity));
		/// <summary>
		/// JNI handle of the activity's Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Makes base activity code resolve members against this Java class.
		/// </summary>
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Dispatch boundary handle for the activity binding.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed activity type used to detect managed subclasses.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the activity already exists in Java, which is the usual case for activities
		/// started by the system.
		/// </summary>
		protected RateAppActivity (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppActivity']/constructor[@name='RateAppActivity' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe RateAppActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Stops the constructor when a peer is already attached, so no second Java activity
			// object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java activity object for the actual runtime type.
				Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// Hands the new reference to this wrapper before the constructor completes.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Finishes the ()V construction after the handle is set.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
		/// <summary>
		/// Cache for the click callback. The delegate type is an Action because onCloseButtonClick
		/// returns void.
		/// </summary>
		static Delegate cb_onCloseButtonClick_Landroid_view_View_;
		#pragma warning disable 0169
		/// <summary>
		/// Connector that the Register attribute on OnCloseButtonClick names; it creates the
		/// delegate once.
		/// </summary>
		static Delegate GetOnCloseButtonClick_Landroid_view_View_Handler ()
		{
			if (cb_onCloseButtonClick_Landroid_view_View_ == null)
				cb_onCloseButtonClick_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCloseButtonClick_Landroid_view_View_);
			return cb_onCloseButtonClick_Landroid_view_View_;
		}

		/// <summary>
		/// Runs when Java invokes onCloseButtonClick. It wraps the borrowed activity and View
		/// handles and calls the virtual managed method, so an override sees the click.
		/// </summary>
		static void n_OnCloseButtonClick_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.RateAppActivity __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.RateAppActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Void method, so nothing is converted back for Java.
			__this.OnCloseButtonClick (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppActivity']/method[@name='onCloseButtonClick' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("onCloseButtonClick", "(Landroid/view/View;)V", "GetOnCloseButtonClick_Landroid_view_View_Handler")]
		public virtual unsafe void OnCloseButtonClick (global::Android.Views.View p0)
		{
			// Key with the JNI signature (Landroid/view/View;)V for method lookup.
			const string __id = "onCloseButtonClick.(Landroid/view/View;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null View is forwarded to Java as null.
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Calls the Java handler, non-virtually when the runtime type is a managed
				// subclass, so an override can call the base without recursion.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppActivity']/method[@name='onCreate' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("onCreate", "(Landroid/os/Bundle;)V", "")]
		public unsafe void OnCreate (global::Android.OS.Bundle p0)
		{
			// onCreate has an empty connector in its Register attribute. No Java-to-managed
			// callback is wired, so this method is only a call from C# into Java.
			const string __id = "onCreate.(Landroid/os/Bundle;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Bundle, as on a first launch, is passed through as a Java null.
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Always runs this class's Java onCreate, with no virtual dispatch, whatever the
				// runtime type.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
		/// <summary>
		/// Cache for the onNewIntent callback delegate.
		/// </summary>
		static Delegate cb_onNewIntent_Landroid_content_Intent_;
#pragma warning disable 0169

		/// <summary>
		/// Connector for onNewIntent, built on first use and reused afterwards.
		/// </summary>
		static Delegate GetOnNewIntent_Landroid_content_Intent_Handler ()
		{
			if (cb_onNewIntent_Landroid_content_Intent_ == null)
				cb_onNewIntent_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnNewIntent_Landroid_content_Intent_);
			return cb_onNewIntent_Landroid_content_Intent_;
		}

		/// <summary>
		/// Java calls this when the activity receives a new Intent. The borrowed handles are
		/// wrapped and the virtual OnNewIntent is called.
		/// </summary>
		static void n_OnNewIntent_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.RateAppActivity __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.RateAppActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A managed override of OnNewIntent takes effect through this call.
			__this.OnNewIntent (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppActivity']/method[@name='onNewIntent' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("onNewIntent", "(Landroid/content/Intent;)V", "GetOnNewIntent_Landroid_content_Intent_Handler")]
		public virtual unsafe void OnNewIntent (global::Android.Content.Intent p0)
		{
			// Lookup key for the Java onNewIntent method.
			const string __id = "onNewIntent.(Landroid/content/Intent;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Intent is passed as a Java null.
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Invokes Java onNewIntent with the usual virtual or non-virtual choice.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the onPause callback, which takes only the environment and this handles.
		/// </summary>
		static Delegate cb_onPause;
#pragma warning disable 0169
		/// <summary>
		/// Creates the onPause delegate on first request.
		/// </summary>
		static Delegate GetOnPauseHandler ()
		{
			if (cb_onPause == null)
				cb_onPause = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnPause);
			return cb_onPause;
		}

		/// <summary>
		/// Forwards a Java lifecycle onPause to the managed virtual OnPause.
		/// </summary>
		static void n_OnPause (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.Actions.RateAppActivity __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.RateAppActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Lets a managed subclass react to the pause through its override.
			__this.OnPause ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cache for the onResume callback delegate.
		/// </summary>
		static Delegate cb_onResume;
#pragma warning disable 0169
		/// <summary>
		/// Creates the onResume delegate on first request.
		/// </summary>
		static Delegate GetOnResumeHandler ()
		{
			if (cb_onResume == null)
				cb_onResume = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnResume);
			return cb_onResume;
		}

		/// <summary>
		/// Forwards a Java lifecycle onResume to the managed virtual OnResume.
		/// </summary>
		static void n_OnResume (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.Actions.RateAppActivity __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.RateAppActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A managed override of OnResume runs here.
			__this.OnResume ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppActivity']/method[@name='onPause' and count(parameter)=0]"
		[Register ("onPause", "()V", "GetOnPauseHandler")]
		public virtual unsafe void OnPause ()
		{
			// Key for the parameterless Java onPause.
			const string __id = "onPause.()V";
			try {
				 // No arguments, so null is passed instead of an argument array.
				 _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='RateAppActivity']/method[@name='onResume' and count(parameter)=0]"
		[Register ("onResume", "()V", "GetOnResumeHandler")]
		public virtual unsafe void OnResume ()
		{
			// Key for the parameterless Java onResume.
			const string __id = "onResume.()V";
			try {
				 // Calls the Java onResume with no arguments; a managed subclass calling the base
				 // reaches this class's Java implementation.
				 _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}
	}

	/// <summary>
	/// <para>Trigger scheduled actions.</para>
	/// <para>This Action returns <c>None</c> if the triggers were created successfully.</para>
	/// <para>Expected argument values: JSON containing either an ID or a <c>ScheduleTriggerMapper#EVENT</c>:<example> 
	/// &#8226; {"schedule-id":"this-is-my-id"}
	/// &#8226; {"event":{"type":"session_start"}}</example></para>
	/// <para>Accepted situations: <c>ActionArguments#PLACEMENT_SITUATION</c>, and all user
	/// initiated situations.</para>
	/// <para>Registry names: <c>DEFAULT_REGISTRY_NAME</c> and <c>DEFAULT_REGISTRY_SHORT_NAME</c></para>
	/// <para>Default predicate: accepts any argument.</para></summary>
	[global::Android.Runtime.Register ("com/elnonix/actions/ScheduleAction", DoNotGenerateAcw=true)]
	public class ScheduleAction : global::ElnoNix.Actions.Action {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ScheduleAction']/field[@name='DEFAULT_REGISTRY_NAME']"
		[Register ("DEFAULT_REGISTRY_NAME")]
		public  const string DefaultRegistryName = (string) "schedule_actions";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ScheduleAction']/field[@name='DEFAULT_REGISTRY_SHORT_NAME']"
		[Register ("DEFAULT_REGISTRY_SHORT_NAME")]
		public  const string DefaultRegistryShortName = (string) "^sa";
		/// <summary>
		/// Table for the schedule action, keyed by its own Java class name.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/actions/ScheduleAction", typeof (ScheduleAction));
		/// <summary>
		/// Raw handle of the schedule action's Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Points inherited member lookups at the schedule action class.
		/// </summary>
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle used as the dispatch boundary.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type that separates plain instances from managed subclasses.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an already existing Java schedule action.
		/// </summary>
		protected ScheduleAction (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ScheduleAction']/constructor[@name='ScheduleAction' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ScheduleAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Avoids creating a second Java object when one is already bound.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object for the runtime type.
				Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// Binds the new reference to this wrapper.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction once the handle is set.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
		/// <summary>
		/// Static cache for the schedule action's perform callback.
		/// </summary>
		static Delegate cb_perform_Lcom_elnonix_actions_ActionArguments_;
		#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on Perform.
		/// </summary>
		static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler ()
		{
			if (cb_perform_Lcom_elnonix_actions_ActionArguments_ == null)
				cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_);
			return cb_perform_Lcom_elnonix_actions_ActionArguments_;
		}

		/// <summary>
		/// Routes Java perform calls to the managed Perform, wrapping borrowed handles without
		/// taking ownership.
		/// </summary>
		static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.ScheduleAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ScheduleAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Returns the managed result to Java as a new local reference, or a null handle for a
			// null result.
			return JNIEnv.ToLocalJniHandle (__this.Perform (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ScheduleAction']/method[@name='perform' and count(parameter)=1 and parameter[1][@type='com.elnonix.actions.ActionArguments']]"
		[Register ("perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;", "GetPerform_Lcom_elnonix_actions_ActionArguments_Handler")]
		public override unsafe global::ElnoNix.Actions.ActionResult Perform (global::ElnoNix.Actions.ActionArguments p0)
		{
			// Lookup key that must match the registered descriptor.
			const string __id = "perform.(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The JSON-bearing arguments object is passed by handle, or as null.
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				 // Calls the Java perform; the returned object is a local reference.
				 var __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wrapping with TransferLocalRef releases the local reference under the wrapper's
				// control.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	/// <summary>
	/// <para>Action that takes a url and attempts to display a share dialog.</para>
	/// <para>Expected argument values: Valid <c>http</c>, <c>https</c>, or <c>geo</c> <c>URL<c>.</para>
	/// <para>Accepted situations: <c>ActionArguments#PUSH_RECEIVED_SITUATION</c>, 
	/// <c>ActionArguments#PLACEMENT_SITUATION</c> and all user situations. The 
	/// <c>ActionArguments#PLACEMENT_SITUATION</c> is only accepted from an interactive type.</para>
	/// <para>Registry names: <c>DEFAULT_REGISTRY_NAME</c> and <c>DEFAULT_REGISTRY_SHORT_NAME</c></para></summary>
	[global::Android.Runtime.Register ("com/elnonix/actions/ShareAction", DoNotGenerateAcw=true)]
	public class ShareAction : global::ElnoNix.Actions.Action {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ShareAction']/field[@name='DEFAULT_REGISTRY_NAME']"
		[Register ("DEFAULT_REGISTRY_NAME")]
		public  const string DefaultRegistryName = (string) "share_action";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ShareAction']/field[@name='DEFAULT_REGISTRY_SHORT_NAME']"
		[Register ("DEFAULT_REGISTRY_SHORT_NAME")]
		public  const string DefaultRegistryShortName = (string) "^s";
		/// <summary>
		/// Table for the share action, which also binds the protected excludePackage hook.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/actions/ShareAction", typeof (ShareAction));
		/// <summary>
		/// Raw handle of the share action's Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Makes inherited lookups resolve on the share action's Java class.
		/// </summary>
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Dispatch boundary handle for this binding.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type compared with the runtime type for dispatch choice.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an already existing Java share action.
		/// </summary>
		protected ShareAction (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ShareAction']/constructor[@name='ShareAction' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ShareAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a peer is already attached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Starts creating the Java object for the actual managed type.
				Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// Hands the local reference to this wrapper before construction finishes.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the Java constructor call.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
		/// <summary>
		/// Cache for the excludePackage callback. The delegate returns bool because the Java method
		/// returns a boolean.
		/// </summary>
		static Delegate cb_excludePackage_Ljava_lang_String_;
		#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on ExcludePackage; built once, then reused.
		/// </summary>
		static Delegate GetExcludePackage_Ljava_lang_String_Handler ()
		{
			if (cb_excludePackage_Ljava_lang_String_ == null)
				cb_excludePackage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_ExcludePackage_Ljava_lang_String_);
			return cb_excludePackage_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this for excludePackage on a managed subclass. The jstring is copied into a
		/// C# string and the virtual method's answer goes straight back as the boolean.
		/// </summary>
		static bool n_ExcludePackage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.ShareAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ShareAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is only borrowed, so it is read without releasing the caller's
			// reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ExcludePackage (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ShareAction']/method[@name='excludePackage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("excludePackage", "(Ljava/lang/String;)Z", "GetExcludePackage_Ljava_lang_String_Handler")]
		protected virtual unsafe bool ExcludePackage (string p0)
		{
			// Lookup key; Z in the descriptor is the JNI boolean return type.
			const string __id = "excludePackage.(Ljava/lang/String;)Z";
			// Creates a new local Java string from p0. Unlike the object arguments elsewhere, this
			// reference belongs to this method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Calls the Java excludePackage, virtually unless this is a managed subclass; the
				// boolean needs no conversion.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the local string reference even when the Java call throws, so repeated
				// calls do not use up JNI local reference slots.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		/// <summary>
		/// Cache for the share action's perform callback, separate from the excludePackage one.
		/// </summary>
		static Delegate cb_perform_Lcom_elnonix_actions_ActionArguments_;
#pragma warning disable 0169

		/// <summary>
		/// Connector for perform; creates its delegate on first request.
		/// </summary>
		static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler ()
		{
			if (cb_perform_Lcom_elnonix_actions_ActionArguments_ == null)
				cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_);
			return cb_perform_Lcom_elnonix_actions_ActionArguments_;
		}

		/// <summary>
		/// Bridges Java perform calls to the managed Perform; every handle is borrowed.
		/// </summary>
		static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.ShareAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ShareAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Result goes back to Java as a new local reference; null becomes a null handle.
			return JNIEnv.ToLocalJniHandle (__this.Perform (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ShareAction']/method[@name='perform' and count(parameter)=1 and parameter[1][@type='com.elnonix.actions.ActionArguments']]"
		[Register ("perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;", "GetPerform_Lcom_elnonix_actions_ActionArguments_Handler")]
		public override unsafe global::ElnoNix.Actions.ActionResult Perform (global::ElnoNix.Actions.ActionArguments p0)
		{
			// Key used to find the Java perform method ID.
			const string __id = "perform.(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument reaches Java as null; otherwise the existing handle is passed.
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				 // Calls perform with the usual virtual or non-virtual choice.
				 var __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The wrapper takes over the returned local reference; a null result gives null.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
