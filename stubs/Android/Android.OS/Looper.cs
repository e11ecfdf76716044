// Stands in for Mono.Android (Android.OS.Looper): the main thread's queue of work. There is no
// Android here: the host program's main thread prepares the main looper and runs its queue, and
// the thread gets a synchronization context that posts to it (await comes back to the main
// thread, as on Android).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Android.Runtime;

namespace Android.OS {
	public sealed class Looper : Java.Lang.Object {
		static Looper mainLooper;

		readonly Thread thread;
		readonly Queue<Action> queue = new Queue<Action> ();

		Looper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		Looper (Thread thread)
		{
			this.thread = thread;
		}

		public static Looper MainLooper => mainLooper;

		public static Looper MyLooper () => mainLooper?.thread == Thread.CurrentThread ? mainLooper : null;

		public static void PrepareMainLooper ()
		{
			if (mainLooper != null)
				throw new InvalidOperationException ("The main Looper has already been prepared.");
			mainLooper = new Looper (Thread.CurrentThread);
			SynchronizationContext.SetSynchronizationContext (new LooperSynchronizationContext (mainLooper));
		}

		internal bool IsCurrentThread => thread == Thread.CurrentThread;

		// Run each time the queue runs empty (Android's idle handlers).
		internal event Action Idle;

		internal void Post (Action action)
		{
			lock (queue) {
				queue.Enqueue (action);
				Monitor.Pulse (queue);
			}
		}

		// Runs the queue on the main thread until no work has come for `quiet`, or `limit` has
		// passed. An exception from the work ends the run, as it ends an Android app.
		internal void RunUntilIdle (TimeSpan quiet, TimeSpan limit)
		{
			var watch = Stopwatch.StartNew ();
			while (watch.Elapsed < limit) {
				Action action;
				lock (queue) {
					if (queue.Count == 0 && !Monitor.Wait (queue, quiet))
						return;
					action = queue.Dequeue ();
				}
				action ();
				bool empty;
				lock (queue)
					empty = queue.Count == 0;
				if (empty)
					Idle?.Invoke ();
			}
		}

		sealed class LooperSynchronizationContext : SynchronizationContext {
			readonly Looper looper;

			public LooperSynchronizationContext (Looper looper)
			{
				this.looper = looper;
			}

			public override void Post (SendOrPostCallback d, object state) => looper.Post (() => d (state));

			public override void Send (SendOrPostCallback d, object state)
			{
				if (looper.IsCurrentThread) {
					d (state);
					return;
				}
				using (var done = new ManualResetEventSlim ()) {
					looper.Post (() => { try { d (state); } finally { done.Set (); } });
					done.Wait ();
				}
			}

			public override SynchronizationContext CreateCopy () => this;
		}
	}
}
