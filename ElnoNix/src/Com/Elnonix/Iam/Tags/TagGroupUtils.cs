/*
 * Wraps a Java utility class whose static methods work on maps from string keys to collections of
 * strings. Each method that takes two maps converts both managed dictionaries to local JNI
 * references and packs them into a stack-allocated argument array. It then calls the Java static
 * method by name and signature through the shared member table and releases both references in a
 * finally block. Methods that return a map wrap the returned local reference in a managed
 * dictionary that takes ownership of it. ParseTags passes the existing handle of a JSON value
 * instead of converting it, so it has nothing to release.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Elnonix.Iam.Tags
{
    /// <java-name>com/elnonix/iam/tags/TagGroupUtils</java-name>
    [global::Android.Runtime.Register ("com/elnonix/iam/tags/TagGroupUtils", DoNotGenerateAcw=true)]
    public partial class TagGroupUtils : global::Java.Lang.Object {
        /// <summary>
        /// This single table, keyed by the Java class name, serves the constructors, every static
        /// call below and the class_ref handle.
        /// </summary>
        internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/tags/TagGroupUtils", typeof (TagGroupUtils));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override global::System.IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        protected TagGroupUtils (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <java-name>&lt;init&gt;</java-name>
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe TagGroupUtils ()
            : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when a Java object is already bound, so no second Java instance is
            // made.
            if (Handle != global::System.IntPtr.Zero)
                return;

            // The no-argument signature "()V" takes no argument array, so null is passed to both
            // creation steps.
            var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        /// <java-name>addAll</java-name>
        [global::Android.Runtime.Register ("addAll", "(Ljava/util/Map;Ljava/util/Map;)V", "")]
        public unsafe static void AddAll (global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>> p0, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>> p1)
        {
            // Each conversion yields a new local reference that this method owns and must delete,
            // because JNI local reference slots are limited.
            var native_p0 = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.ToLocalJniHandle (p0);
            var native_p1 = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.ToLocalJniHandle (p1);
            // The try block makes sure both local references are released even if the Java call
            // throws.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                // The lookup key is the Java method name and its JNI signature joined by a dot,
                // and it must match the Java declaration exactly.
                _members.StaticMethods.InvokeVoidMethod ("addAll.(Ljava/util/Map;Ljava/util/Map;)V", __args);
            } finally {
                // Deletion is safe here because Java holds its own references to anything it keeps
                // from the maps.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        /// <java-name>containsAll</java-name>
        [global::Android.Runtime.Register ("containsAll", "(Ljava/util/Map;Ljava/util/Map;)Z", "")]
        public unsafe static bool ContainsAll (global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>> p0, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>> p1)
        {
            // Same conversion as in AddAll; both references are owned here and released in the
            // finally block.
            var native_p0 = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.ToLocalJniHandle (p0);
            var native_p1 = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.ToLocalJniHandle (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                // The boolean is a plain value, so returning it inside the try block still leaves
                // the finally block to free both arguments afterwards.
                var __rm = _members.StaticMethods.InvokeBooleanMethod ("containsAll.(Ljava/util/Map;Ljava/util/Map;)Z", __args);
                return __rm;
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        /// <java-name>intersect</java-name>
        [global::Android.Runtime.Register ("intersect", "(Ljava/util/Map;Ljava/util/Map;)Ljava/util/Map;", "")]
        public unsafe static global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>> Intersect (global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>> p0, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>> p1)
        {
            var native_p0 = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.ToLocalJniHandle (p0);
            var native_p1 = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.ToLocalJniHandle (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                // The result comes back as a local reference to a Java Map that is separate from
                // both argument references.
                var __rm = _members.StaticMethods.InvokeObjectMethod ("intersect.(Ljava/util/Map;Ljava/util/Map;)Ljava/util/Map;", __args);
                // TransferLocalRef hands the result reference to the returned dictionary, so it is
                // not deleted here, unlike the two arguments.
                return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        /// <java-name>parseTags</java-name>
        [global::Android.Runtime.Register ("parseTags", "(Lcom/elnonix/json/JsonValue;)Ljava/util/Map;", "")]
        public unsafe static global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>> ParseTags (global::ElnoNix.Json.JsonValue p0)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // The cast to Java.Lang.Object exposes the existing handle, and a null value goes to
            // Java as a null reference. No new reference is created, so no cleanup is needed.
            __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            var __rm = _members.StaticMethods.InvokeObjectMethod ("parseTags.(Lcom/elnonix/json/JsonValue;)Ljava/util/Map;", __args);
            // The returned dictionary takes ownership of the result reference, in the same way as
            // in Intersect.
            return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }

        /// <java-name>union</java-name>
        [global::Android.Runtime.Register ("union", "(Ljava/util/Map;Ljava/util/Map;)Ljava/util/Map;", "")]
        public unsafe static global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>> Union (global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>> p0, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>> p1)
        {
            // Same marshaling as Intersect: two owned local references for the arguments and an
            // owned result reference for the return value.
            var native_p0 = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.ToLocalJniHandle (p0);
            var native_p1 = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.ToLocalJniHandle (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                // The signature string must stay in step with the Register attribute above, or the
                // lookup will fail at run time.
                var __rm = _members.StaticMethods.InvokeObjectMethod ("union.(Ljava/util/Map;Ljava/util/Map;)Ljava/util/Map;", __args);
                // Wrapping happens before the finally block runs, and deleting the argument
                // references does not affect the result reference.
                return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            } finally {
                // Both argument references are released in creation order, whatever the outcome of
                // the call.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
            }
        }
    }
}
