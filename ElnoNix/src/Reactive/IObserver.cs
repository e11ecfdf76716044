/*
 * Binds the Java reactive Observer interface, which receives values one at a time through OnNext
 * and also has OnCompleted and OnError callbacks.
 */
using System;
using Android.Runtime;
using Java.Interop;

// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.reactive']/interface[@name='Observer']"
namespace ElnoNix.Reactive
{
	[Register ("com/elnonix/reactive/Observer", "", "ElnoNix.Reactive.IObserverInvoker")]
	[JavaTypeParameters (new string [] {"T"})]
	public interface IObserver : IJavaObject, IDisposable, IJavaPeerable
	{
		[Register ("onCompleted", "()V", "GetOnCompletedHandler:ElnoNix.Reactive.IObserverInvoker, AirshipBindings.Android.Core")]
		void OnCompleted ();

		// The error parameter is a Java exception type, not a .NET Exception, so a .NET failure
		// has to be wrapped as a Java.Lang.Exception before it is passed in.
		[Register ("onError", "(Ljava/lang/Exception;)V", "GetOnError_Ljava_lang_Exception_Handler:ElnoNix.Reactive.IObserverInvoker, AirshipBindings.Android.Core")]
		void OnError (Java.Lang.Exception p0);

		[Register ("onNext", "(Ljava/lang/Object;)V", "GetOnNext_Ljava_lang_Object_Handler:ElnoNix.Reactive.IObserverInvoker, AirshipBindings.Android.Core")]
		void OnNext (Java.Lang.Object p0);
		
	}
}
