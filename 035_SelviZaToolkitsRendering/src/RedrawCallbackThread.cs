/*
 * Runs redraw callbacks on one background thread instead of the thread that asks for them. Invoke
 * adds a request to a queue under a lock and releases a semaphore once per request; the worker
 * waits on the semaphore, takes requests in arrival order and runs each. Dispose stops new
 * requests, queues a null request as a stop marker and waits for the worker, so requests queued
 * earlier still run first.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SelviZa.Exceptions;

namespace SelviZa.Toolkits.Rendering
{
    internal class RedrawCallbackThread : IDisposable
    {
        private readonly object _RedrawQueueLock = new object();
        private readonly EventHandler _RedrawCallback;
        private Thread _CallbackThread;
        private Queue<RedrawRequest> _RedrawQueue;
        /// <summary>
        /// Starts at zero, so the worker blocks until the first request arrives.
        /// </summary>
        private Semaphore _QueueSignal;
        private bool _Disposing;

        public RedrawCallbackThread(EventHandler redrawCallback)
        {
            _RedrawCallback = redrawCallback;
            _RedrawQueue = new Queue<RedrawRequest>();
            _QueueSignal = new Semaphore(0, Int32.MaxValue);
            _CallbackThread = new Thread(DoRedraws);
            _CallbackThread.Name = "RedrawCallbackThread";
            // A background thread, so a renderer that is never disposed cannot keep the process alive.
            _CallbackThread.IsBackground = true;
            _CallbackThread.Start();
        }

        public void Invoke(object sender, EventArgs args)
        {
            // With no callback, Invoke queues nothing.
            if (_RedrawCallback != null)
            {
                lock (_RedrawQueueLock)
                {
                    if (!_Disposing)
                    {
                        _RedrawQueue.Enqueue(new RedrawRequest(_RedrawCallback, sender, args));
                        // The semaphore count must equal the queue length, so a skipped enqueue
                        // releases nothing.
                        _QueueSignal.Release();
                    }
                }
            }
        }

        private void DoRedraws()
        {
            while (true)
            {
                _QueueSignal.WaitOne();

                RedrawRequest request;
                lock (_RedrawQueueLock)
                {
                    request = _RedrawQueue.Dequeue();
                }

                // The null marker from RedrawJoin ends the loop and with it the thread.
                if (request == null)
                {
                    break;
                }

                // An exception from a callback is logged and the loop goes on with the next
                // request.
                try
                {
                    request.Callback(request.Sender, request.Args);
                }
                catch (Exception e)
                {
                    LanmeRel.Log(e);
                }
            }
        }

        private void RedrawJoin()
        {
            lock (_RedrawQueueLock)
            {
                // The marker goes behind every request already queued, so the worker drains them
                // before stopping.
                _RedrawQueue.Enqueue(null);
            }
            _QueueSignal.Release();
            // Blocks until the worker has run those requests and exited.
            _CallbackThread.Join();
        }

        public void Dispose()
        {
            // Calls after the first do nothing.
            if (!_Disposing)
            {
                _Disposing = true;

                RedrawJoin();
            }
        }

        /// <summary>
        /// Captures the callback with its sender and arguments for the worker.
        /// </summary>
        private class RedrawRequest
        {
            private readonly EventHandler _Callback;
            private readonly object _Sender;
            private readonly EventArgs _Args;

            public RedrawRequest(EventHandler callback, object sender, EventArgs args)
            {
                _Callback = callback;
                _Args = args;
                _Sender = sender;
            }

            public EventHandler Callback
            {
                get { return _Callback; }
            }

            public object Sender
            {
                get { return _Sender; }
            }

            public EventArgs Args
            {
                get { return _Args; }
            }
        }
    }
}
