/*
 * Binds a generic Java predicate whose type parameter T is erased, so Apply accepts any Java
 * object.
 */
using System;
using XA = Xamarin.Android;


namespace ElnoNix {

	[global::Java.Interop.JavaTypeParameters (new string [] { "T" })]
	[global::Android.Runtime.Register ("com/elnonix/Predicate", "", "ElnoNix.IPredicateInvoker")]
	public partial interface IPredicate : global::Android.Runtime.IJavaObject {
		// Returns a JNI boolean for each object it tests.
		[global::Android.Runtime.Register ("apply", "(Ljava/lang/Object;)Z", "GetApply_Ljava_lang_Object_Handler:ElnoNix.IPredicateInvoker, PelroFen")]
		bool Apply(global::Java.Lang.Object p0);
	}
}
