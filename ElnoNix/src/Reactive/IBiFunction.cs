/*
 * Binds the Java reactive BiFunction interface, a two-argument function whose inputs and result
 * cross JNI as untyped Java objects.
 */
using System;
using Android.Runtime;
using Java.Interop;

// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.reactive']/interface[@name='BiFunction']"
namespace ElnoNix.Reactive
{
	[Register ("com/elnonix/reactive/BiFunction", "", "ElnoNix.Reactive.IBiFunctionInvoker")]
	[JavaTypeParameters (new string [] {"T", "U", "R"})]
	public interface IBiFunction : IJavaObject, IDisposable, IJavaPeerable
	{
		[Register ("apply", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", "GetApply_Ljava_lang_Object_Ljava_lang_Object_Handler:ElnoNix.Reactive.IBiFunctionInvoker, AirshipBindings.Android.Core")]
		unsafe Java.Lang.Object Apply (Java.Lang.Object p0, Java.Lang.Object p1);
		
	}
}
