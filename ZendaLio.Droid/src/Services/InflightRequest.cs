/*
 * Reference-counts the callers that share one pending response and runs a callback once all of
 * them have cancelled.
 */
using System;
using System.Net.Http;
using System.Reactive.Subjects;
using System.Threading;

namespace ZendaLio.Droid.Services
{
    // This is what we're currently processing
    class InflightRequest
    {
        public AsyncSubject<HttpResponseMessage> Response { get; protected set; }

        /// <summary>
        /// Starts at 1 for the creator. After one AddRef, the second Cancel brings it to 0 and
        /// fires the callback.
        /// </summary>
        int refCount = 1;
        Action onCancelled;

        public InflightRequest(Action onFullyCancelled)
        {
            onCancelled = onFullyCancelled;
            Response = new AsyncSubject<HttpResponseMessage>();
        }

        public void AddRef()
        {
            Interlocked.Increment(ref refCount);
        }

        public void Cancel()
        {
            var newCount = Interlocked.Decrement(ref refCount);
            if (newCount <= 0) onCancelled();
        }
    }
}
