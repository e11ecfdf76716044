/*
 * Binds the Java reactive Supplier interface. Its Apply takes no input and returns a value as an
 * untyped Java object, which callers must cast to T.
 */
using System;
using Android.Runtime;
using Java.Interop;

// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.reactive']/interface[@name='Supplier']"
namespace ElnoNix.Reactive
{
	[Register ("com/elnonix/reactive/Supplier", "", "ElnoNix.Reactive.ISupplierInvoker")]
	[JavaTypeParameters (new string [] {"T"})]
	public interface ISupplier : IJavaObject, IDisposable, IJavaPeerable
	{
		[Register ("apply", "()Ljava/lang/Object;", "GetApplyHandler:ElnoNix.Reactive.ISupplierInvoker, AirshipBindings.Android.Core")]
		unsafe Java.Lang.Object Apply ();
		
	}
}
