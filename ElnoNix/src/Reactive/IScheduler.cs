/*
 * Binds the Java reactive Scheduler interface. It takes a Java Runnable, with or without a leading
 * long, and returns a Subscription for it.
 */
using System;
using Android.Runtime;
using Java.Interop;

// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.reactive']/interface[@name='Scheduler']"
namespace ElnoNix.Reactive
{
	[Register ("com/elnonix/reactive/Scheduler", "", "ElnoNix.Reactive.ISchedulerInvoker")]
	public interface IScheduler : IJavaObject, IDisposable, IJavaPeerable
	{
		[Register ("schedule", "(Ljava/lang/Runnable;)Lcom/elnonix/reactive/Subscription;", "GetSchedule_Ljava_lang_Runnable_Handler:ElnoNix.Reactive.ISchedulerInvoker, AirshipBindings.Android.Core")]
		unsafe global::ElnoNix.Reactive.Subscription Schedule (Java.Lang.IRunnable p0);

		/// <summary>
		/// The J in the descriptor makes the first argument a Java long. The two schedule overloads
		/// are told apart only by this parameter, so both bind under the name Schedule.
		/// </summary>
		[Register ("schedule", "(JLjava/lang/Runnable;)Lcom/elnonix/reactive/Subscription;", "GetSchedule_JLjava_lang_Runnable_Handler:ElnoNix.Reactive.ISchedulerInvoker, AirshipBindings.Android.Core")]
		unsafe global::ElnoNix.Reactive.Subscription Schedule (long p0, Java.Lang.IRunnable p1);
		
	}
}
