/*
 * Binds the Java reactive Function interface, which maps one Java object to another.
 */
using System;
using Android.Runtime;
using Java.Interop;

// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.reactive']/interface[@name='Function']"
namespace ElnoNix.Reactive
{
	[Register ("com/elnonix/reactive/Function", "", "ElnoNix.Reactive.IFunctionInvoker")]
	[JavaTypeParameters (new string [] {"T", "R"})]
	public interface IFunction : IJavaObject, IDisposable, IJavaPeerable
	{
		[Register ("apply", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetApply_Ljava_lang_Object_Handler:ElnoNix.Reactive.IFunctionInvoker, AirshipBindings.Android.Core")]
		unsafe Java.Lang.Object Apply (Java.Lang.Object p0);
		
	}
}
