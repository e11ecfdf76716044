/*
 * Exposes a Java banner fragment and its nested builder to managed code by forwarding each member
 * across JNI to the Java class registered here. Each Java method has a matching set of pieces: a
 * static delegate cache, a handler getter that fills that cache on first use, a static callback
 * that finds the managed instance and calls the virtual member, and the virtual member itself,
 * which packs its arguments and invokes the Java method through the shared peer-member table. The
 * Register attributes tie each Java name and signature to its handler getter, so Java calls reach
 * managed overrides and managed calls reach Java. Object results come back as JNI local references
 * whose ownership passes to the returned wrapper, while references handed in by Java stay owned by
 * the caller.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Interop;
using Java.Lang;

namespace ElnoNix.Iam.Banner
{
    /// <summary>
    /// Maps this type to the named Java class; the fragment base plus the listener interfaces let
    /// the Java object take click, button, dismiss and drag callbacks through the methods below.
    /// </summary>
    [Register("com/elnonix/iam/banner/BannerFragment", DoNotGenerateAcw = true)]
    public class BannerFragment : Fragment, Android.Views.View.IOnClickListener, IJavaObject, IDisposable, BannerDismissLayout.IListener, ElnoNix.Iam.View.InAppButtonLayout.IButtonClickListener
    {
        /// <summary>
        /// Shared by every instance, this table resolves the Java class and caches method IDs by
        /// the "name.signature" keys used in each invoke call, so each lookup is paid once per key.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/elnonix/iam/banner/BannerFragment", typeof(BannerFragment));

        /// <summary>
        /// Callback delegates, one per Java method, stay null until their handler getter first runs
        /// and are then reused by all instances.
        /// </summary>
        private static Delegate cb_getDisplayContent;
        private static Delegate cb_isDismissed;
        private static Delegate cb_getTimer;
        private static Delegate cb_dismiss_ZLcom_elnonix_iam_ResolutionInfo_;
        private static Delegate cb_onButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_;
        private static Delegate cb_onClick_Landroid_view_View_;
        private static Delegate cb_onDismissed_Landroid_view_View_;
        private static Delegate cb_onDragStateChanged_Landroid_view_View_I;

        /// <summary>
        /// Handle of the Java class reference held by the peer table; it stays valid while the
        /// table lives, so callers must not free it.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// The runtime compares these class values with the object's actual type when it decides
        /// how to dispatch calls on the peer.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Managed counterpart of ThresholdClass, taken from the same peer table.
        /// </summary>
        protected override System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists; the runtime uses it when a returned handle,
        /// such as the one from Builder.Build, needs a managed wrapper, with transfer saying who
        /// releases the reference.
        /// </summary>
        protected BannerFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java instance through its no-argument constructor and binds it to this
        /// managed object.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe BannerFragment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle means the Java object already exists and has been bound, so
            // creating another one here would leave two Java objects for one wrapper.
            if (Handle != IntPtr.Zero)
                return;

            // Passing GetType() lets a managed subclass get an instance of its own Java class
            // rather than the base class.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // The handle is bound before the Java constructor finishes, so any callback the
            // constructor makes can find this instance; TransferLocalRef hands the local reference
            // to the wrapper to manage.
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            // Runs the Java "()V" constructor on the object allocated by StartCreateInstance; the
            // two steps must stay in this order around SetHandle.
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Handler getter named in DisplayContent's Register attribute; the runtime calls it to get
        /// the delegate it binds to the Java method.
        /// </summary>
        private static Delegate GetGetDisplayContentHandler()
        {
            // Lazy creation: the first call wraps n_GetDisplayContent, and later calls return the
            // cached delegate.
            if (cb_getDisplayContent == null)
                cb_getDisplayContent = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetDisplayContent));
            return cb_getDisplayContent;
        }

        /// <summary>
        /// Entry point from Java; jnienv and native__this come from the JNI call, and the result
        /// must be a JNI handle rather than a managed object.
        /// </summary>
        private static IntPtr n_GetDisplayContent(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because the JNI caller still owns native__this; the lookup gives back
            // the managed peer for that Java object.
            BannerFragment fragment = Java.Lang.Object.GetObject<BannerFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A fresh local reference is made so Java receives its own handle to the value; a null
            // property gives a null reference.
            return JNIEnv.ToLocalJniHandle(fragment.DisplayContent);
        }

        /// <summary>
        /// Virtual so a subclass can override it; Java calls to getDisplayContent then reach that
        /// override through n_GetDisplayContent.
        /// </summary>
        public virtual unsafe BannerDisplayContent DisplayContent
        {
            [Register("getDisplayContent", "()Lcom/elnonix/iam/banner/BannerDisplayContent;", "GetGetDisplayContentHandler")]
            get
            {
                // A null argument pointer matches the empty parameter list in the "()" signature.
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getDisplayContent.()Lcom/elnonix/iam/banner/BannerDisplayContent;", this, null);
                // TransferLocalRef makes the wrapper own the returned reference; a Java null comes
                // back as a null managed value.
                return Java.Lang.Object.GetObject<BannerDisplayContent>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetIsDismissedHandler()
        {
            if (cb_isDismissed == null)
                cb_isDismissed = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, bool>(n_IsDismissed));
            return cb_isDismissed;
        }

        /// <summary>
        /// The Java boolean becomes a C# bool both ways, so no handle conversion is needed here.
        /// </summary>
        private static bool n_IsDismissed(IntPtr jnienv, IntPtr native__this)
        {
            BannerFragment fragment = Java.Lang.Object.GetObject<BannerFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return fragment.IsDismissed;
        }

        /// <summary>
        /// Reads the Java-side dismissed flag each time it is accessed; nothing is cached on the
        /// managed side.
        /// </summary>
        public virtual unsafe bool IsDismissed
        {
            [Register("isDismissed", "()Z", "GetIsDismissedHandler")]
            get
            {
                // The "Z" return type in the key must agree with the boolean invoke helper used.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isDismissed.()Z", this, null);
            }
        }

        private static Delegate GetGetTimerHandler()
        {
            if (cb_getTimer == null)
                cb_getTimer = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetTimer));
            return cb_getTimer;
        }

        /// <summary>
        /// Same shape as n_GetDisplayContent, but it serves the protected Timer property.
        /// </summary>
        private static IntPtr n_GetTimer(IntPtr jnienv, IntPtr native__this)
        {
            BannerFragment fragment = Java.Lang.Object.GetObject<BannerFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(fragment.Timer);
        }

        /// <summary>
        /// Protected, so only this class and its subclasses can read the Java timer object.
        /// </summary>
        protected virtual unsafe Timer Timer
        {
            [Register("getTimer", "()Lcom/elnonix/iam/banner/Timer;", "GetGetTimerHandler")]
            get
            {
                // The Timer type here is the one in this namespace's Java package, named by the
                // signature, and not a system timer.
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getTimer.()Lcom/elnonix/iam/banner/Timer;", this, null);
                return Java.Lang.Object.GetObject<Timer>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetDismiss_ZLcom_elnonix_iam_ResolutionInfo_Handler()
        {
            if (cb_dismiss_ZLcom_elnonix_iam_ResolutionInfo_ == null)
                cb_dismiss_ZLcom_elnonix_iam_ResolutionInfo_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, bool, IntPtr>(n_Dismiss_ZLcom_elnonix_iam_ResolutionInfo_));
            return cb_dismiss_ZLcom_elnonix_iam_ResolutionInfo_;
        }

        /// <summary>
        /// p0 reaches the callback as a plain bool, and native_p1 is a raw handle that must be
        /// wrapped before the managed Dismiss can take it.
        /// </summary>
        private static void n_Dismiss_ZLcom_elnonix_iam_ResolutionInfo_(IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1)
        {
            BannerFragment fragment = Java.Lang.Object.GetObject<BannerFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A zero handle gives a null ResolutionInfo, so an override of Dismiss has to accept
            // null.
            ResolutionInfo resolutionInfo = Java.Lang.Object.GetObject<ResolutionInfo>(native_p1, JniHandleOwnership.DoNotTransfer);
            fragment.Dismiss(p0, resolutionInfo);
        }

        /// <summary>
        /// Forwards both arguments to the Java dismiss method; the signature "(ZL...;)V" fixes
        /// their order as a boolean then an object.
        /// </summary>
        [Register("dismiss", "(ZLcom/elnonix/iam/ResolutionInfo;)V", "GetDismiss_ZLcom_elnonix_iam_ResolutionInfo_Handler")]
        public virtual unsafe void Dismiss(bool p0, ResolutionInfo p1)
        {
            // Arguments sit in stack memory that only lives for this call, which is enough because
            // the invoke is synchronous.
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(p0);
            // A null managed argument is sent as a zero handle, which Java sees as null.
            args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod("dismiss.(ZLcom/elnonix/iam/ResolutionInfo;)V", this, args);
        }

        /// <summary>
        /// Static factory with no callback handler, because static Java methods cannot be
        /// overridden from managed code.
        /// </summary>
        [Register("newBuilder", "()Lcom/elnonix/iam/banner/BannerFragment$Builder;", "")]
        public static unsafe Builder NewBuilder()
        {
            // Static invoke on the class, so no instance or arguments are passed.
            JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("newBuilder.()Lcom/elnonix/iam/banner/BannerFragment$Builder;", null);
            return Java.Lang.Object.GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        private static Delegate GetOnButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_Handler()
        {
            if (cb_onButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_ == null)
                cb_onButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr>(n_OnButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_));
            return cb_onButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_;
        }

        /// <summary>
        /// Wraps both raw handles without taking ownership, then hands them to the virtual member,
        /// so a subclass override sees managed objects.
        /// </summary>
        private static void n_OnButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            BannerFragment fragment = Java.Lang.Object.GetObject<BannerFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.Views.View view = Java.Lang.Object.GetObject<Android.Views.View>(native_p0, JniHandleOwnership.DoNotTransfer);
            ButtonInfo buttonInfo = Java.Lang.Object.GetObject<ButtonInfo>(native_p1, JniHandleOwnership.DoNotTransfer);
            fragment.OnButtonClicked(view, buttonInfo);
        }

        /// <summary>
        /// Satisfies the button-click listener interface by forwarding the view and button info to
        /// Java.
        /// </summary>
        [Register("onButtonClicked", "(Landroid/view/View;Lcom/elnonix/iam/ButtonInfo;)V", "GetOnButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_Handler")]
        public virtual unsafe void OnButtonClicked(Android.Views.View p0, ButtonInfo p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod("onButtonClicked.(Landroid/view/View;Lcom/elnonix/iam/ButtonInfo;)V", this, args);
        }

        private static Delegate GetOnClick_Landroid_view_View_Handler()
        {
            if (cb_onClick_Landroid_view_View_ == null)
                cb_onClick_Landroid_view_View_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_OnClick_Landroid_view_View_));
            return cb_onClick_Landroid_view_View_;
        }

        /// <summary>
        /// Serves Java onClick calls from the View.IOnClickListener contract; the clicked view
        /// comes in as a handle the caller still owns.
        /// </summary>
        private static void n_OnClick_Landroid_view_View_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            BannerFragment fragment = Java.Lang.Object.GetObject<BannerFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.Views.View view = Java.Lang.Object.GetObject<Android.Views.View>(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.OnClick(view);
        }

        /// <summary>
        /// Managed callers and the listener contract both end here, and the call goes to the Java
        /// onClick with the view handle or zero.
        /// </summary>
        [Register("onClick", "(Landroid/view/View;)V", "GetOnClick_Landroid_view_View_Handler")]
        public virtual unsafe void OnClick(Android.Views.View p0)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod("onClick.(Landroid/view/View;)V", this, args);
        }

        private static Delegate GetOnDismissed_Landroid_view_View_Handler()
        {
            if (cb_onDismissed_Landroid_view_View_ == null)
                cb_onDismissed_Landroid_view_View_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_OnDismissed_Landroid_view_View_));
            return cb_onDismissed_Landroid_view_View_;
        }

        /// <summary>
        /// Route for the dismiss-layout listener's onDismissed callback back into managed code.
        /// </summary>
        private static void n_OnDismissed_Landroid_view_View_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            BannerFragment fragment = Java.Lang.Object.GetObject<BannerFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.Views.View view = Java.Lang.Object.GetObject<Android.Views.View>(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.OnDismissed(view);
        }

        /// <summary>
        /// Forwards the dismissed view to the Java onDismissed method.
        /// </summary>
        [Register("onDismissed", "(Landroid/view/View;)V", "GetOnDismissed_Landroid_view_View_Handler")]
        public virtual unsafe void OnDismissed(Android.Views.View p0)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod("onDismissed.(Landroid/view/View;)V", this, args);
        }

        private static Delegate GetOnDragStateChanged_Landroid_view_View_IHandler()
        {
            if (cb_onDragStateChanged_Landroid_view_View_I == null)
                cb_onDragStateChanged_Landroid_view_View_I = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, int>(n_OnDragStateChanged_Landroid_view_View_I));
            return cb_onDragStateChanged_Landroid_view_View_I;
        }

        /// <summary>
        /// The int p1 arrives by value from JNI, so only the view handle needs wrapping.
        /// </summary>
        private static void n_OnDragStateChanged_Landroid_view_View_I(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            BannerFragment fragment = Java.Lang.Object.GetObject<BannerFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.Views.View view = Java.Lang.Object.GetObject<Android.Views.View>(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.OnDragStateChanged(view, p1);
        }

        /// <summary>
        /// The "I" in the signature is a Java int; p1 is passed through as received, with no checks
        /// on its value.
        /// </summary>
        [Register("onDragStateChanged", "(Landroid/view/View;I)V", "GetOnDragStateChanged_Landroid_view_View_IHandler")]
        public virtual unsafe void OnDragStateChanged(Android.Views.View p0, int p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            // Stored as an int argument so it matches the second slot of the signature.
            args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod("onDragStateChanged.(Landroid/view/View;I)V", this, args);
        }

        /// <summary>
        /// Java nested class, written with "$" in the JNI name; it configures and creates banner
        /// fragments through chained setters.
        /// </summary>
        [Register("com/elnonix/iam/banner/BannerFragment$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            /// <summary>
            /// Separate peer table for the nested class; its method keys are looked up on the
            /// Builder class and not on the fragment.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers("com/elnonix/iam/banner/BannerFragment$Builder", typeof(Builder));

            /// <summary>
            /// Same lazily filled callback cache as the fragment's, one field per overridable
            /// builder method.
            /// </summary>
            private static Delegate cb_build;
            private static Delegate cb_setCache_Lcom_elnonix_iam_InAppMessageCache_;
            private static Delegate cb_setDisplayHandler_Lcom_elnonix_iam_DisplayHandler_;
            private static Delegate cb_setExitAnimation_I;
            private static Delegate cb_setInAppMessage_Lcom_elnonix_iam_InAppMessage_;

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// The only constructor, so managed code gets builders from BannerFragment.NewBuilder
            /// or from setter results rather than by creating them.
            /// </summary>
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            private static Delegate GetBuildHandler()
            {
                if (cb_build == null)
                    cb_build = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_Build));
                return cb_build;
            }

            /// <summary>
            /// Runs Build on the managed peer and returns a new local reference to the fragment for
            /// Java to use.
            /// </summary>
            private static IntPtr n_Build(IntPtr jnienv, IntPtr native__this)
            {
                Builder builder = Java.Lang.Object.GetObject<Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // If Build returns null, Java receives a null reference.
                return JNIEnv.ToLocalJniHandle(builder.Build());
            }

            /// <summary>
            /// Creates the fragment on the Java side from the values set so far; the result is
            /// wrapped as a BannerFragment.
            /// </summary>
            [Register("build", "()Lcom/elnonix/iam/banner/BannerFragment;", "GetBuildHandler")]
            public virtual unsafe BannerFragment Build()
            {
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("build.()Lcom/elnonix/iam/banner/BannerFragment;", this, null);
                return Java.Lang.Object.GetObject<BannerFragment>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }

            private static Delegate GetSetCache_Lcom_elnonix_iam_InAppMessageCache_Handler()
            {
                if (cb_setCache_Lcom_elnonix_iam_InAppMessageCache_ == null)
                    cb_setCache_Lcom_elnonix_iam_InAppMessageCache_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_SetCache_Lcom_elnonix_iam_InAppMessageCache_));
                return cb_setCache_Lcom_elnonix_iam_InAppMessageCache_;
            }

            /// <summary>
            /// Wraps the cache argument without owning it, then returns the setter's result so
            /// chaining keeps working across the boundary.
            /// </summary>
            private static IntPtr n_SetCache_Lcom_elnonix_iam_InAppMessageCache_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Builder builder = Java.Lang.Object.GetObject<Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                InAppMessageCache cache = Java.Lang.Object.GetObject<InAppMessageCache>(native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(builder.SetCache(cache));
            }

            /// <summary>
            /// Setter that returns a builder wrapper; the "Lcom/elnonix/iam/InAppMessageCache;"
            /// argument type must match what the Java method declares.
            /// </summary>
            [Register("setCache", "(Lcom/elnonix/iam/InAppMessageCache;)Lcom/elnonix/iam/banner/BannerFragment$Builder;", "GetSetCache_Lcom_elnonix_iam_InAppMessageCache_Handler")]
            public virtual unsafe Builder SetCache(InAppMessageCache p0)
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                // The Java method returns a builder reference, so the object invoke helper is used
                // even though this is a setter.
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("setCache.(Lcom/elnonix/iam/InAppMessageCache;)Lcom/elnonix/iam/banner/BannerFragment$Builder;", this, args);
                // The returned builder is wrapped from Java's return value, and the wrapper takes
                // over its local reference.
                return Java.Lang.Object.GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }

            private static Delegate GetSetDisplayHandler_Lcom_elnonix_iam_DisplayHandler_Handler()
            {
                if (cb_setDisplayHandler_Lcom_elnonix_iam_DisplayHandler_ == null)
                    cb_setDisplayHandler_Lcom_elnonix_iam_DisplayHandler_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_SetDisplayHandler_Lcom_elnonix_iam_DisplayHandler_));
                return cb_setDisplayHandler_Lcom_elnonix_iam_DisplayHandler_;
            }

            private static IntPtr n_SetDisplayHandler_Lcom_elnonix_iam_DisplayHandler_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Builder builder = Java.Lang.Object.GetObject<Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                DisplayHandler displayHandler = Java.Lang.Object.GetObject<DisplayHandler>(native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(builder.SetDisplayHandler(displayHandler));
            }

            /// <summary>
            /// Passes the display handler to the Java builder and returns the builder for more
            /// calls.
            /// </summary>
            [Register("setDisplayHandler", "(Lcom/elnonix/iam/DisplayHandler;)Lcom/elnonix/iam/banner/BannerFragment$Builder;", "GetSetDisplayHandler_Lcom_elnonix_iam_DisplayHandler_Handler")]
            public virtual unsafe Builder SetDisplayHandler(DisplayHandler p0)
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("setDisplayHandler.(Lcom/elnonix/iam/DisplayHandler;)Lcom/elnonix/iam/banner/BannerFragment$Builder;", this, args);
                return Java.Lang.Object.GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }

            private static Delegate GetSetExitAnimation_IHandler()
            {
                if (cb_setExitAnimation_I == null)
                    cb_setExitAnimation_I = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int, IntPtr>(n_SetExitAnimation_I));
                return cb_setExitAnimation_I;
            }

            /// <summary>
            /// Only the builder handle is wrapped, since p0 is an int that crosses unchanged.
            /// </summary>
            private static IntPtr n_SetExitAnimation_I(IntPtr jnienv, IntPtr native__this, int p0)
            {
                Builder builder = Java.Lang.Object.GetObject<Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(builder.SetExitAnimation(p0));
            }

            /// <summary>
            /// Passes p0 to Java as an int with no range check here; any validation happens in the
            /// Java method.
            /// </summary>
            [Register("setExitAnimation", "(I)Lcom/elnonix/iam/banner/BannerFragment$Builder;", "GetSetExitAnimation_IHandler")]
            public virtual unsafe Builder SetExitAnimation(int p0)
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // Int argument for the "(I)" signature.
                args[0] = new JniArgumentValue(p0);
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("setExitAnimation.(I)Lcom/elnonix/iam/banner/BannerFragment$Builder;", this, args);
                return Java.Lang.Object.GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }

            private static Delegate GetSetInAppMessage_Lcom_elnonix_iam_InAppMessage_Handler()
            {
                if (cb_setInAppMessage_Lcom_elnonix_iam_InAppMessage_ == null)
                    cb_setInAppMessage_Lcom_elnonix_iam_InAppMessage_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_SetInAppMessage_Lcom_elnonix_iam_InAppMessage_));
                return cb_setInAppMessage_Lcom_elnonix_iam_InAppMessage_;
            }

            /// <summary>
            /// The message handle is wrapped without owning it, and the builder returned is given
            /// back to Java as a new local reference.
            /// </summary>
            private static IntPtr n_SetInAppMessage_Lcom_elnonix_iam_InAppMessage_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Builder builder = Java.Lang.Object.GetObject<Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                InAppMessage message = Java.Lang.Object.GetObject<InAppMessage>(native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(builder.SetInAppMessage(message));
            }

            /// <summary>
            /// Passes the message to the Java builder; null is sent as a zero handle, and the
            /// chained builder comes back wrapped.
            /// </summary>
            [Register("setInAppMessage", "(Lcom/elnonix/iam/InAppMessage;)Lcom/elnonix/iam/banner/BannerFragment$Builder;", "GetSetInAppMessage_Lcom_elnonix_iam_InAppMessage_Handler")]
            public virtual unsafe Builder SetInAppMessage(InAppMessage p0)
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("setInAppMessage.(Lcom/elnonix/iam/InAppMessage;)Lcom/elnonix/iam/banner/BannerFragment$Builder;", this, args);
                return Java.Lang.Object.GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
