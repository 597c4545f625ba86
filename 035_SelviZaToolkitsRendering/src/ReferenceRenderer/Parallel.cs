/*
 * Runs a loop body over an index range across thread-pool threads and returns only once every
 * index is done.
 */
using System;
using System.Threading;

namespace SelviZa.Toolkits.Rendering.ReferenceRenderer
{
#pragma warning disable 1591
    public class Parallel
    {
        public static void For(int inclusiveStart, int exclusiveEnd, Action<int> body)
        {
            // An empty range returns at once, and a single index runs on the calling thread.
            if (inclusiveStart == exclusiveEnd)
            {
                return;
            }

            if (exclusiveEnd == inclusiveStart + 1)
            {
                body(inclusiveStart);
                return;
            }

            // One work item per processor; each keeps claiming indices until the range is used up.
            var noOfThreads = Environment.ProcessorCount;

            var remainingWorkItems = noOfThreads;

            var nextIteration = inclusiveStart;

            using (ManualResetEvent resetEvent = new ManualResetEvent(false))
            {
                for (var i = 0; i < noOfThreads; i++)
                {
                    ThreadPool.QueueUserWorkItem(state =>
                        {
                            int iter;
                            // Increment returns the new value, so subtracting 1 claims the old
                            // one: with a start of 5 the first claim is 5. Indices run in no set
                            // order, so body must tolerate concurrent calls.
                            while ((iter = Interlocked.Increment(ref nextIteration) - 1) < exclusiveEnd)
                            {
                                body(iter);
                            }

                            // The last item to finish sets the event that the caller waits on.
                            if (Interlocked.Decrement(ref remainingWorkItems) == 0)
                            {
                                resetEvent.Set();
                            }
                        });
                }
                
                resetEvent.WaitOne();
            }
        }
    }
#pragma warning restore 1591
}
