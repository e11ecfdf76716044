using System;
using System.Threading;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// Used to create a periodic Timer. It also keeps a reference to the
    /// previous timer instance, and disposes it.
    /// </summary>
    public class SingleInstanceTimer : IDisposable
    {
        internal Timer _timer;
        /// <summary>
        /// Static, so only the most recently constructed timer of this type, across all instances,
        /// is tracked.
        /// </summary>
        protected static SingleInstanceTimer _previousInstance;

        /// <summary>
        /// Instantiates and schedules a new TimerCallback delegate according to
        /// the specified due time and period also disposes any previous instances.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <param name="dueTime">The due time.</param>
        /// <param name="period">The period.</param>
        public SingleInstanceTimer(TimerCallback callback, object state, TimeSpan dueTime, TimeSpan period)
        {
            // Must run before _previousInstance is replaced, otherwise the old timer would never
            // be disposed and would keep firing.
            DisposePreviousInstance();
            
            _timer = new Timer(callback, state, dueTime, period);

            // Creating a second timer therefore stops the first one.
            _previousInstance = this;
        }

        /// <summary>
        /// Disposes the previous instance.
        /// </summary>
        internal void DisposePreviousInstance()
        {
            if (_previousInstance == null)
                return;

            // Disposing the tracked instance only stops its timer; calling Dispose on an instance
            // leaves _previousInstance pointing at it.
            _previousInstance.Dispose();
            _previousInstance = null;
        }
        
        /// <inheritdoc />
        public void Dispose()
        {
            // Makes Dispose safe to call more than once.
            if (_timer == null)
                return;

            _timer.Dispose();
            _timer = null;
        }
    }
}
