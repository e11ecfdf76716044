/*
 * Wraps the Java class com.elnonix.push.iam.view.BannerContentView, a LinearLayout that implements
 * IBanner, so managed code can create it and set its text, colours, action button group and click
 * listeners. Each managed setter looks up the Java method ID once, caches it in a static field,
 * and calls into Java through JNI. Each static handler getter and its n_ callback form the reverse
 * path: Java calls them when a managed subclass overrides a setter, and they forward to the
 * managed override. The ActionClick and DismissClick events turn .NET handlers into Java listener
 * objects through implementor classes, which are held by weak references.
 */
using System;
using Android.Runtime;
using ElnoNix.Push.Notifications;
using Java.Lang;
using Android.Content;
using Android.Util;
using System.Runtime.CompilerServices;

namespace ElnoNix.Push.InApp.View
{
	/// <summary>
	/// DoNotGenerateAcw tells the binding tools that the Java class already exists, so no Java
	/// wrapper is produced for this type itself; only managed subclasses get one.
	/// </summary>
	[Register("com/elnonix/push/iam/view/BannerContentView", DoNotGenerateAcw = true)]
	public class BannerContentView : global::Android.Widget.LinearLayout, IBanner
    {
        /// <summary>
        /// Holds the class reference that JNIEnv.FindClass fills in on first use of class_ref, so
        /// later reads don't search for the class again.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Each id_ field caches a JNI method ID. IntPtr.Zero means it has not been looked up yet,
        /// and the value is shared by every instance.
        /// </summary>
        static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;
        static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
        static IntPtr id_ctor_Landroid_content_Context_;
        /// <summary>
        /// Each cb_ field caches the delegate that its Get...Handler method creates. That delegate
        /// is the native entry point Java calls for an overridden method.
        /// </summary>
        static Delegate cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
        static IntPtr id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
        static Delegate cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;
        static IntPtr id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;
        static Delegate cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_;
        static IntPtr id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_;
        static Delegate cb_setPrimaryColor_I;
        static IntPtr id_setPrimaryColor_I;
        static Delegate cb_setSecondaryColor_I;
        static IntPtr id_setSecondaryColor_I;
        static Delegate cb_setText_Ljava_lang_CharSequence_;
        static IntPtr id_setText_Ljava_lang_CharSequence_;
        /// <summary>
        /// Weak references to the listener implementors that back the ActionClick and DismissClick
        /// events. EventHelper reuses the implementor while it is still alive and creates a new one
        /// once it has been collected.
        /// </summary>
        WeakReference weak_implementor_SetOnActionClickListener;
        WeakReference weak_implementor_SetOnDismissClickListener;

        /// <summary>
        /// Looks up the Java class lazily through java_class_handle. Every method ID lookup in this
        /// class goes through it.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return JNIEnv.FindClass("com/elnonix/push/iam/view/BannerContentView", ref java_class_handle);
            }
        }

        /// <summary>
        /// Together with ThresholdType, this tells each setter whether the instance is exactly this
        /// type. If it is a managed subclass, the setter must make a non-virtual call to this Java
        /// class's implementation.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(BannerContentView); }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists. The transfer value
        /// decides whether this wrapper takes over the JNI reference it receives.
        /// </summary>
        protected BannerContentView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The Register attribute maps this constructor to the Java (Context, AttributeSet, int)
        /// constructor, so Java-side creation can find it. All three public constructors follow the
        /// same steps and differ only in the signature and arguments.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
        public unsafe BannerContentView(Context p0, IAttributeSet p1, int p2) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle is already set when the Java side created the object first and this
            // constructor runs to activate its managed peer. In that case no second Java object
            // may be created.
            if (Handle != IntPtr.Zero)
                return;

            // The JNI arguments live on the stack, so they are valid only during this constructor.
            // They are wrapped in the same order as the Java signature lists the parameters.
            JValue* __args = stackalloc JValue[3];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            __args[2] = new JValue(p2);
            // For a managed subclass, such as a hypothetical MyBanner, the Java object must be an
            // instance of the subclass's own Java wrapper class. This lets Java calls to
            // overridden methods reach the managed code. So the instance is created from GetType()
            // rather than from class_ref.
            if (GetType() != typeof(BannerContentView))
            {
                // StartCreateInstance allocates the Java object, and SetHandle takes ownership of
                // the returned local reference. FinishCreateInstance then runs the Java
                // constructor with the same arguments. The handle has to be set between these two
                // calls.
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args);
                return;
            }

            // The constructor ID is looked up only the first time an exact BannerContentView is
            // built and is reused after that.
            if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I == IntPtr.Zero)
            {
                id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V");
            }
            // The exact type is created directly from class_ref with the cached constructor ID,
            // using the same two-phase create and finish pattern as the subclass branch.
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args);
        }

        [Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public unsafe BannerContentView(Context p0, IAttributeSet p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means the Java object exists, so nothing is created
            // here.
            if (Handle != IntPtr.Zero)
                return;

            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            // For a subclass, the instance is created from its own Java class, so overrides can be
            // reached from Java.
            if (GetType() != typeof(BannerContentView))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args);
                return;
            }

            if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
            {
                id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
            }
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
        }

        /// <summary>
        /// This is the Context-only constructor. It follows the same two paths, with a single
        /// argument.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe BannerContentView(Context p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            // Subclass instances are created from their own Java type rather than from class_ref.
            if (GetType() != typeof(BannerContentView))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Landroid/content/Context;)V", __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "(Landroid/content/Context;)V", __args);
                return;
            }

            if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
            {
                id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/content/Context;)V");
            }
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
        }

        /// <summary>
        /// This name appears as the third argument of the Register attribute on
        /// SetNotificationActionButtonGroup. The delegate is created once and reused for every
        /// later registration.
        /// </summary>
        static Delegate GetSetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_Handler()
        {
            if (cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ == null)
                cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_);
            return cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
        }

        /// <summary>
        /// Java calls this when a managed subclass overrides the setter. Both handles are wrapped
        /// with DoNotTransfer, so the JNI references stay owned by the caller. The call goes
        /// through the virtual method, so the managed override runs.
        /// </summary>
        static void n_SetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            BannerContentView __this = global::Java.Lang.Object.GetObject<BannerContentView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::ElnoNix.Push.Notifications.NotificationActionButtonGroup p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.NotificationActionButtonGroup>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetNotificationActionButtonGroup(p0);
        }

        /// <summary>
        /// If GetType() equals ThresholdType, the setter makes a normal virtual JNI call. Otherwise
        /// it calls this Java class's implementation non-virtually. A managed override that calls
        /// base would otherwise dispatch back through Java into itself. The other setters use the
        /// same branch.
        /// </summary>
        [Register("setNotificationActionButtonGroup", "(Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V", "GetSetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_Handler")]
        public virtual unsafe void SetNotificationActionButtonGroup(global::ElnoNix.Push.Notifications.NotificationActionButtonGroup p0)
        {
            // The method ID is resolved once against class_ref and cached for the virtual-call
            // path.
            if (id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ == IntPtr.Zero)
            {
                id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ = JNIEnv.GetMethodID(class_ref, "setNotificationActionButtonGroup", "(Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V");
            }

            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            // For a MyBanner subclass, GetType() is MyBanner while ThresholdType is
            // BannerContentView. The else branch runs, and the ID is looked up again on
            // ThresholdClass on every call.
            if (GetType() == ThresholdType)
            {
                JNIEnv.CallVoidMethod(Handle, id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_, __args);
            }
            else
            {
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setNotificationActionButtonGroup", "(Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V"), __args);
            }

        }

        /// <summary>
        /// This creates and caches the native callback delegate that the Register attribute on
        /// SetOnActionClickListener refers to.
        /// </summary>
        static Delegate GetSetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_Handler()
        {
            if (cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ == null)
                cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_);
            return cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;
        }

        /// <summary>
        /// The Java listener handle is wrapped as IBannerOnActionClickListener without taking
        /// ownership, and passed to the virtual setter.
        /// </summary>
        static void n_SetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            BannerContentView __this = global::Java.Lang.Object.GetObject<BannerContentView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IBannerOnActionClickListener p0 = global::Java.Lang.Object.GetObject<IBannerOnActionClickListener>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetOnActionClickListener(p0);
        }

        /// <summary>
        /// The ActionClick event also calls this setter to install or clear its implementor.
        /// Calling it directly with another listener replaces the object held on the Java side.
        /// </summary>
        [Register("setOnActionClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnActionClickListener;)V", "GetSetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_Handler")]
        public virtual unsafe void SetOnActionClickListener(IBannerOnActionClickListener p0)
        {
            if (id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ == IntPtr.Zero)
            {
                id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ = JNIEnv.GetMethodID(class_ref, "setOnActionClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnActionClickListener;)V");
            }

            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            // The virtual path is taken only for an exact BannerContentView. A subclass goes
            // through the non-virtual call on ThresholdClass.
            if (GetType() == ThresholdType)
            {
                JNIEnv.CallVoidMethod(Handle, id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_, __args);
            }
            else
            {
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setOnActionClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnActionClickListener;)V"), __args);
            }

        }

        /// <summary>
        /// This caches the native callback delegate for the dismiss listener setter, in the same
        /// way as the other handlers.
        /// </summary>
        static Delegate GetSetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_Handler()
        {
            if (cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ == null)
                cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_);
            return cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_;
        }

        /// <summary>
        /// This resolves the managed peer and the listener from borrowed JNI references, then
        /// forwards to the possibly overridden setter.
        /// </summary>
        static void n_SetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            BannerContentView __this = global::Java.Lang.Object.GetObject<BannerContentView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IBannerOnDismissClickListener p0 = global::Java.Lang.Object.GetObject<IBannerOnDismissClickListener>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetOnDismissClickListener(p0);
        }

        /// <summary>
        /// The DismissClick event uses this setter. Passing null clears the listener, which is what
        /// the event's remove accessor does once no handlers are left.
        /// </summary>
        [Register("setOnDismissClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnDismissClickListener;)V", "GetSetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_Handler")]
        public virtual unsafe void SetOnDismissClickListener(global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener p0)
        {
            if (id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ == IntPtr.Zero)
            {
                id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ = JNIEnv.GetMethodID(class_ref, "setOnDismissClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnDismissClickListener;)V");
            }

            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            if (GetType() == ThresholdType)
            {
                JNIEnv.CallVoidMethod(Handle, id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_, __args);
            }
            else
            {
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setOnDismissClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnDismissClickListener;)V"), __args);
            }

        }

        /// <summary>
        /// Adding a handler reuses the live implementor, or creates one and passes it to
        /// SetOnActionClickListener, then attaches the handler to it. Removing detaches the
        /// handler, and once __IsEmpty reports no handlers left, clears the Java listener with
        /// null.
        /// </summary>
        public event EventHandler<BannerOnActionClickEventArgs> ActionClick
        {
            add
            {
                global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener, global::ElnoNix.Push.InApp.View.IBannerOnActionClickListenerImplementor>(
                        ref weak_implementor_SetOnActionClickListener,
                        __CreateIBannerOnActionClickListenerImplementor,
                        SetOnActionClickListener,
                        (__h) => __h.Handler += value);
            }
            remove
            {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener, global::ElnoNix.Push.InApp.View.IBannerOnActionClickListenerImplementor>(
                        ref weak_implementor_SetOnActionClickListener,
                        global::ElnoNix.Push.InApp.View.IBannerOnActionClickListenerImplementor.__IsEmpty,
                        __v => SetOnActionClickListener(null),
                        (__h) => __h.Handler -= value);
            }
        }

        /// <summary>
        /// The implementor receives this view when it is constructed. EventHelper calls this
        /// factory only when the weak reference has no live implementor.
        /// </summary>
        global::ElnoNix.Push.InApp.View.IBannerOnActionClickListenerImplementor __CreateIBannerOnActionClickListenerImplementor()
        {
            return new global::ElnoNix.Push.InApp.View.IBannerOnActionClickListenerImplementor(this);
        }

        /// <summary>
        /// This mirrors ActionClick for the dismiss listener, with a plain EventHandler. Both
        /// events keep separate implementors in their own weak-reference fields.
        /// </summary>
        public event EventHandler DismissClick
        {
            add
            {
                global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener, global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerImplementor>(
                        ref weak_implementor_SetOnDismissClickListener,
                        __CreateIBannerOnDismissClickListenerImplementor,
                        SetOnDismissClickListener,
                        (__h) => __h.Handler += value);
            }
            remove
            {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener, global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerImplementor>(
                        ref weak_implementor_SetOnDismissClickListener,
                        global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerImplementor.__IsEmpty,
                        __v => SetOnDismissClickListener(null),
                        (__h) => __h.Handler -= value);
            }
        }

        /// <summary>
        /// The DismissClick add accessor calls this factory whenever it needs a new implementor.
        /// </summary>
        global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerImplementor __CreateIBannerOnDismissClickListenerImplementor()
        {
            return new global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerImplementor(this);
        }

        /// <summary>
        /// This caches the native callback for setPrimaryColor, which has signature (I)V. The Java
        /// int arrives as a C# int.
        /// </summary>
        static Delegate GetSetPrimaryColor_IHandler()
        {
            if (cb_setPrimaryColor_I == null)
                cb_setPrimaryColor_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetPrimaryColor_I);
            return cb_setPrimaryColor_I;
        }

        /// <summary>
        /// The managed peer is wrapped without taking ownership, and the virtual SetPrimaryColor is
        /// called so a subclass override receives the value.
        /// </summary>
        static void n_SetPrimaryColor_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Java.Lang.Object.GetObject<BannerContentView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetPrimaryColor(p0);
        }

        /// <summary>
        /// The int value is passed to Java unchanged.
        /// </summary>
        [Register("setPrimaryColor", "(I)V", "GetSetPrimaryColor_IHandler")]
        public virtual unsafe void SetPrimaryColor(int p0)
        {
            if (id_setPrimaryColor_I == IntPtr.Zero)
            {
                id_setPrimaryColor_I = JNIEnv.GetMethodID(class_ref, "setPrimaryColor", "(I)V");
            }

            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            // An exact type makes a virtual JNI call, and a subclass reaches the Java
            // implementation non-virtually through ThresholdClass.
            if (GetType() == ThresholdType)
            {
                JNIEnv.CallVoidMethod(Handle, id_setPrimaryColor_I, __args);
            }
            else
            {
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setPrimaryColor", "(I)V"), __args);
            }

        }

        /// <summary>
        /// This creates the secondary-colour callback delegate once and returns the cached one
        /// after that.
        /// </summary>
        static Delegate GetSetSecondaryColor_IHandler()
        {
            if (cb_setSecondaryColor_I == null)
                cb_setSecondaryColor_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetSecondaryColor_I);
            return cb_setSecondaryColor_I;
        }

        /// <summary>
        /// Java calls this for a subclass override of setSecondaryColor and forwards to the managed
        /// virtual method.
        /// </summary>
        static void n_SetSecondaryColor_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Java.Lang.Object.GetObject<BannerContentView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetSecondaryColor(p0);
        }

        /// <summary>
        /// This works in the same way as SetPrimaryColor, with its own cached method ID.
        /// </summary>
        [Register("setSecondaryColor", "(I)V", "GetSetSecondaryColor_IHandler")]
        public virtual unsafe void SetSecondaryColor(int p0)
        {
            if (id_setSecondaryColor_I == IntPtr.Zero)
            {
                id_setSecondaryColor_I = JNIEnv.GetMethodID(class_ref, "setSecondaryColor", "(I)V");
            }

            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            // This is the same choice between a virtual and a non-virtual call as in the other
            // setters.
            if (GetType() == ThresholdType)
            {
                JNIEnv.CallVoidMethod(Handle, id_setSecondaryColor_I, __args);
            }
            else
            {
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setSecondaryColor", "(I)V"), __args);
            }

        }

        /// <summary>
        /// This caches the native callback for setText(CharSequence).
        /// </summary>
        static Delegate GetSetText_Ljava_lang_CharSequence_Handler()
        {
            if (cb_setText_Ljava_lang_CharSequence_ == null)
                cb_setText_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetText_Ljava_lang_CharSequence_);
            return cb_setText_Ljava_lang_CharSequence_;
        }

        /// <summary>
        /// The CharSequence handle is wrapped as ICharSequence without taking ownership before it
        /// is passed to the managed setter.
        /// </summary>
        static void n_SetText_Ljava_lang_CharSequence_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            BannerContentView __this = global::Java.Lang.Object.GetObject<BannerContentView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetText(p0);
        }

        /// <summary>
        /// Unlike the other setters, this one must turn its argument into a JNI reference itself
        /// and release it afterwards.
        /// </summary>
        [Register("setText", "(Ljava/lang/CharSequence;)V", "GetSetText_Ljava_lang_CharSequence_Handler")]
        public virtual unsafe void SetText(global::Java.Lang.ICharSequence p0)
        {
            if (id_setText_Ljava_lang_CharSequence_ == IntPtr.Zero)
            {
                id_setText_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID(class_ref, "setText", "(Ljava/lang/CharSequence;)V");
            }

            // ToLocalJniHandle produces a local JNI reference for the text, and this method owns
            // it until the finally block.
            IntPtr native_p0 = global::Android.Runtime.CharSequence.ToLocalJniHandle(p0);
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_p0);
                if (GetType() == ThresholdType)
                {
                    JNIEnv.CallVoidMethod(Handle, id_setText_Ljava_lang_CharSequence_, __args);
                }
                else
                {
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setText", "(Ljava/lang/CharSequence;)V"), __args);
                }

            }
            finally
            {
                // The local reference is deleted here. Without this, local references would pile
                // up for every setText call made on a thread that stays attached.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }
        /// <summary>
        /// This is a convenience overload for .NET strings. It wraps the text in a Java.Lang.String
        /// and forwards it to the ICharSequence overload.
        /// </summary>
        public void SetText(string p0)
        {
            // A null string stays null, so the ICharSequence overload receives null instead of an
            // empty Java string.
            global::Java.Lang.String p0_jls = p0 == null ? null : new global::Java.Lang.String (p0);
            // The cast selects the ICharSequence overload. Without it, the call would resolve back
            // to this string overload.
            SetText ((global::Java.Lang.ICharSequence)p0_jls);
            // The temporary Java string wrapper is disposed once the call returns. It is disposed
            // only when one was created.
            if (p0_jls != null)
                    p0_jls.Dispose ();
        }
	}
}
