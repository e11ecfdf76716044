// Stand-in for Punchclock (not the real package): the queue that the app creates to bound how
// many operations run at once. The app creates it and queues nothing on it.
namespace Punchclock
{
    public class OperationQueue
    {
        public OperationQueue(int maximumConcurrent = 4)
        {
            MaximumConcurrent = maximumConcurrent;
        }

        public int MaximumConcurrent { get; }
    }
}
