/*
 * Pushes the contents of a typed property stream, or of an iterator of named values, into an
 * IRPropertyWriter in buffers of whole items, and finishes with the writer's End call. The
 * iterator path runs in the background. WriteIterator hands the iterator, its progress monitor and
 * the writer to a ProgressPair, starts it, and returns at once with a running translation whose
 * monitor wraps that pair. The pair's worker thread first streams all items, which is phase one,
 * tracked by the iterator's monitor or by bytes read. It then calls End and waits on the monitor
 * that End returns, which is phase two. The state and fraction fields of both phases are shared
 * between the worker thread and the monitor callbacks, and are mostly read and written under the
 * base class's Lock.
 */
namespace SelviZa.ApiFramework.Properties.Utilities
{
    using System;
    using System.IO;
    using System.Threading;
    using SelviZa.ApiFramework.Core.Utilities.ServerSide;
    using SelviZa.ApiFramework.Core.Utilities;
    using SelviZa.ApiFramework.Properties.MutableTypes;
    using SelviZa.ApiFramework.Core;
    using SelviZa.PrivateUtilities;

    /// <summary>
    /// Provides convenience methods for writing property values.
    /// </summary>
    public static class PropertyWriterUtilities
    {
        /// <summary>
        /// Writes all values from a property stream of an API input type to the property writer
        /// and returns a progress monitor for when the writer is done.
        /// </summary>
        public static SelviZa.ApiFramework.Core.IVProgressMonitor WritePropertyStream(
            SelviZa.ApiFramework.Core.PropertyStream streamOfType,
            SelviZa.ApiFramework.Properties.MutableTypes.IRPropertyWriter writer)
        {
            writer.Begin();
            // The buffer is sized to a whole number of items. For example, with a limit of 1000
            // bytes and 12-byte items, count is 83 * 12 = 996.
            int itemSize = streamOfType.StreamedType.GetBytePackingSize();
            int count = GCUtilities.SmallObjectMaxByteCount / itemSize;
            count *= itemSize;
            byte[] buffer = new byte[count];
            // The loop has an empty body; each pass reads up to a full buffer and passes the
            // writer an item count (read / itemSize) rather than a byte count, and it stops when
            // Read returns 0.
            for (int read;
                (read = streamOfType.Read(buffer, 0, count)) > 0;
                writer.StreamItems(buffer, 0, read / itemSize))
            { }
            // The returned monitor tracks the writer's completion after End; this method does not
            // wait for it.
            return writer.End();
        }

        /// <summary>
        /// Writes all named value instances from the iterator to the property writer
        /// and returns a running translation instance suitable for use as a property.
        /// </summary>
        public static NVRunningTranslation WriteIterator(
            IVUniformIterator<NVPrimitiveNamedValuesEx> iterator,
            IVProgressMonitor iteratorMonitor,
            IRPropertyWriter writer)
        {
            // A negative length selects the mode where phase one's progress comes from
            // iteratorMonitor instead of from counting bytes.
            return WriteIterator(iterator, iteratorMonitor, -1, writer);
        }

        /// <summary>
        /// Writes all named value instances from the iterator or the stream of that iterator,
        /// if <paramref name="streamLength"/> is not negative, to the property writer
        /// and returns a running translation instance suitable for use as a property.
        /// </summary>
        public static NVRunningTranslation WriteIterator(
            IVUniformIterator<NVPrimitiveNamedValuesEx> iterator,
            IVProgressMonitor iteratorMonitor,
            long streamLength,
            IRPropertyWriter writer)
        {
            ProgressPair progress = null;
            try
            {
                NVRunningTranslation result = new NVRunningTranslation();
                result.BuilderType = writer.InputType;
                // Copy the values to new local references to allow exceptions
                // to clean. Null the originals to signal that the operation 
                // worked.
                progress =
                    new ProgressPair(iterator, iteratorMonitor, streamLength, writer);
                // From here on, the arguments belong to progress: on success the finally block
                // must not dispose or cancel them, and if Start fails it releases them itself.
                iteratorMonitor = null;
                iterator = null;
                writer = null;
                // Start only launches the worker thread, so this returns before any item has been
                // written.
                progress.Start();
                result.Monitor = new LocalProgressMonitor(progress);
                // The returned monitor now owns the pair; clearing the local keeps the finally
                // block from cancelling and closing it.
                progress = null;
                return result;
            }
            finally
            {
                // These branches run only if a failure happened before ownership moved to
                // progress, for example while reading writer.InputType.
                if (iterator != null)
                {
                    iterator.Dispose();
                }
                if (iteratorMonitor != null)
                {
                    iteratorMonitor.Dispose();
                }
                if (writer != null)
                {
                    try
                    {
                        writer.Cancel();
                    }
                    catch (Exception) { } // Just try to clean. Ignore failures and exiting errors.
                }
                // Reached only if Start or the LocalProgressMonitor construction threw; the pair
                // is then both cancelled and closed, each step ignoring its own errors.
                if (progress != null)
                {
                    try
                    {
                        progress.Cancel();
                    }
                    catch (Exception) { } // Just try to clean. Ignore failures and exiting errors.
                    try
                    {
                        progress.Close();
                    }
                    catch (Exception) { } // Just try to clean. Ignore failures and exiting errors.
                }
            }
        }

        /// <summary>
        /// Combines two phases into one progress monitor: the iterator's monitor (_First) covers
        /// streaming the items, and the monitor returned by the writer's End (_Second) covers
        /// finishing. Each phase counts for half of the reported fraction.
        /// </summary>
        private class ProgressPair : RemoteProgressMonitor
        {
            IVProgressMonitor _First;
            IVProgressMonitor _Second;
            IRPropertyWriter _Writer;
            long _StreamLength;
            /// <summary>
            /// _NextFirstFractionDone is the next threshold at which RunStream pulses;
            /// _FractionDoneDelta of 0.01 limits byte-counted updates to about one per percent.
            /// </summary>
            float _NextFirstFractionDone;
            float _FractionDoneDelta = .01f;
            IVUniformIterator<SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx> _Iterator;
            /// <summary>
            /// Phase states begin at their default and are advanced by the monitor callbacks, with
            /// Failed or Canceled also set directly by RunStream, RunEnd, Start and InnerCancel.
            /// </summary>
            ProgressState _FirstState;
            float _FirstFractionDone;
            ProgressState _SecondState;
            float _SecondFractionDone;
            /// <summary>
            /// Holds either the second monitor's result or the exception that ended the operation;
            /// InnerGetResult reads it.
            /// </summary>
            ProgressMonitorResultHolder _Result = new ProgressMonitorResultHolder();

            /// <summary>
            /// Callback on the iterator's monitor. A Failed or Canceled state already set locally
            /// is never overwritten by a later callback.
            /// </summary>
            private void MonitorFirst(IVProgressMonitor first)
            {
                lock (Lock)
                {
                    if (_FirstState != ProgressState.Failed
                        && _FirstState != ProgressState.Canceled)
                    {
                        _FirstState = first.GetState();
                        // With a known stream length, RunStream computes the fraction from bytes
                        // read instead, so the monitor's fraction is ignored.
                        if (_StreamLength < 0)
                        {
                            _FirstFractionDone = first.GetFractionDone();
                        }
                    }
                    // Pulsing after every callback lets waiters on Lock, such as the loop in
                    // RunStream, re-check the state.
                    Pulse();
                }
            }

            /// <summary>
            /// Callback on the monitor returned by End. It records the state and fraction, and on a
            /// failure or completion it captures the result or the exception that getting the
            /// result raised.
            /// </summary>
            private void MonitorSecond(IVProgressMonitor second)
            {

                lock (Lock)
                {
                    if (_SecondState != ProgressState.Failed)
                    {
                        _SecondState = second.GetState();
                        if (_SecondState == ProgressState.Failed)
                        {
                            try
                            {
                                _Result.SetResult(_Second.GetResult());
                            }
                            catch(Exception e)
                            {
                                // An OperationFailedException that wraps a cause is unwrapped, so
                                // the stored result is the underlying exception; other exceptions
                                // are stored as they are.
                                if (e is OperationFailedException
                                    && e.InnerException != null)
                                {
                                    _Result.SetResult(e.InnerException);
                                }
                                else
                                {
                                    _Result.SetResult(e);
                                }
                            }
                        }
                    }
                    // The fraction is frozen once phase two has failed or been cancelled.
                    if (_SecondState != ProgressState.Failed
                        && _SecondState != ProgressState.Canceled)
                    {
                        _SecondFractionDone = second.GetFractionDone();
                    }
                    if (_SecondState == ProgressState.Done)
                    {
                        try
                        {
                            _Result.SetResult(_Second.GetResult());
                        }
                        catch (Exception second_result_ex)
                        {
                            if (second_result_ex is OperationFailedException
                                && second_result_ex.InnerException != null)
                            {
                                _Result.SetResult(second_result_ex.InnerException);
                            }
                            else
                            {
                                _Result.SetResult(second_result_ex);
                            }
                            // If reading the result of a Done monitor throws, the pair reports
                            // Failed rather than Done.
                            _SecondState = ProgressState.Failed;
                        }
                    }
                    Pulse();
                }
            }

            public ProgressPair(
                IVUniformIterator<SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx> iterator,
                IVProgressMonitor first,
                long streamLength,
                IRPropertyWriter writer)
            {
                _First = first;
                _Writer = writer;
                _Iterator = iterator;
                _StreamLength = streamLength;
            }

            protected override float InnerCurrentFractionDone
            {
                // Averages the phases; for example, phase one at 1 and phase two at 0.4 give 0.7.
                get { return (_FirstFractionDone + _SecondFractionDone) * 0.5f; }
            }

            protected override ProgressState InnerCurrentState
            {
                get
                {
                    // Until phase one is Done, its state (including Failed or Canceled) is the
                    // combined state.
                    if (_FirstState != ProgressState.Done)
                    {
                        return _FirstState;
                    }
                    // Idle here means End has not yet been called after streaming finished;
                    // reporting Running avoids showing the operation as idle between phases.
                    if (_SecondState == ProgressState.Idle)
                    {
                        return ProgressState.Running;
                    }
                    return _SecondState;
                }
            }
            private void CancelStart()
            {
                if (_Second != null)
                {
                    try
                    {
                        _Second.Cancel();
                    }
                    catch (Exception) { }
                }
                else
                {
                    try
                    {
                        _First.Cancel();
                    }
                    catch (Exception) { }
                }
            }

            protected override void InnerCancel()
            {
                // Before End has been called, marking phase two Canceled makes RunEnd skip the End
                // call, since RunEnd requires phase two to be Idle.
                if (_Second == null && _SecondState == ProgressState.Idle)
                {
                    _SecondState = ProgressState.Canceled;
                }
                // The actual Cancel runs on a new thread, so InnerCancel returns without waiting
                // for it; it cancels _Second once End has produced it, and _First otherwise.
                new Thread(CancelStart) { Name = "PropertyWriter InnerCancel Thread" }.Start();
            }

            protected override object InnerGetResult()
            {
                return _Result.GetResult();
            }

            /// <summary>
            /// Phase one, run on the worker thread: copies the iterator's stream into the writer
            /// and then waits until the iterator's monitor reaches a final state.
            /// </summary>
            private void RunStream()
            {
                try
                {
                    _First.RegisterCallback(MonitorFirst);
                    int itemSize = _Iterator.IteratedType.GetBytePackingSize();
                    int count = GCUtilities.SmallObjectMaxByteCount / itemSize;
                    count *= itemSize;
                    byte[] buffer = new byte[count];
                    long totalRead = 0;
                    // _StreamLength counts items, so the byte total is that count times itemSize;
                    // for example, 1000 items of 8 bytes give 8000.
                    long totalReadMax = _StreamLength * itemSize;
                    using (Stream stream = _Iterator.GetStream())
                    {
                        _Iterator = null; // Let the iterator expire as soon as possible.
                        _Writer.Begin();
                        for (int read; (read = stream.Read(buffer, 0, buffer.Length)) > 0; )
                        {
                            _Writer.StreamItems(buffer, 0, read / itemSize);
                            totalRead += read;
                            // A length of 0 or less skips byte-based progress, which also avoids
                            // dividing by a zero total.
                            if (_StreamLength > 0)
                            {
                                lock (Lock)
                                {
                                    _FirstFractionDone = (float)((double)totalRead / (double)totalReadMax);
                                    // For example, after 2400 of 8000 bytes the fraction is 0.3;
                                    // it pulses and sets the next threshold to 0.31.
                                    if (_FirstFractionDone > _NextFirstFractionDone)
                                    {
                                        _NextFirstFractionDone = _FirstFractionDone + _FractionDoneDelta;
                                        Pulse();
                                    }
                                }
                            }
                        }
                    }
                    lock (Lock)
                    {
                        // Monitor.Wait releases Lock, letting MonitorFirst deliver the state
                        // change that ends this loop.
                        while (_FirstState == ProgressState.Running || _FirstState == ProgressState.Idle)
                        {
                            Monitor.Wait(Lock);
                        }
                        // Set to 1 even when phase one ended Failed or Canceled; RunEnd then sees
                        // that phase one is not Done and does not call End.
                        _FirstFractionDone = 1;
                        Pulse();
                    }
                }
                catch (Exception ex)
                {
                    lock (Lock)
                    {
                        // _Iterator is still set only if the failure came before GetStream
                        // returned.
                        if (_Iterator != null)
                        {
                            _Iterator.Dispose();
                        }
                        try
                        {
                            _Writer.Cancel();
                        }
                        catch
                        {
                            // Ignore here. Stream exceptions and load successful exceptions
                            // will come out when we try to get the result.
                        }
                        try
                        {
                            _Writer.Dispose();
                        }
                        catch
                        {
                            // Ignore here. Stream exceptions and load successful exceptions
                            // will come out when we try to get the result.
                        }
                        // Clearing the writer makes RunEnd do nothing, so End is never called
                        // after a streaming failure.
                        _Writer = null;
                        // An IOException caused by a CanceledOperationException is treated as a
                        // cancellation, not as a failure, and no result is stored.
                        if (ex is IOException
                            && ex.InnerException != null
                            && ex.InnerException is SelviZa.Exceptions.CanceledOperationException)
                        {
                            _FirstState = ProgressState.Canceled;
                        }
                        // A state already Canceled, whether from the check above or from
                        // MonitorFirst, keeps Canceled and stores no exception.
                        if (_FirstState != ProgressState.Canceled)
                        {
                            _FirstState = ProgressState.Failed;
                            _Result.SetResult(ex);
                        }
                        Pulse();
                    }
                }
                // Runs after both the success and the handled-failure paths, releasing the
                // iterator's monitor and the callback registered on it.
                _First.Dispose();
            }

            private void RunEnd()
            {
                if (_Writer != null)
                {
                    lock (Lock)
                    {
                        try
                        {
                            // End is called only after a successful phase one and only if
                            // InnerCancel has not marked phase two Canceled.
                            if (_FirstState == ProgressState.Done
                                && _SecondState == ProgressState.Idle)
                            {
                                _Second = _Writer.End();
                                _Second.RegisterCallback(MonitorSecond);
                                while (_SecondState == ProgressState.Idle
                                    || _SecondState == ProgressState.Running)
                                {
                                    // Waits, with Lock released, until MonitorSecond reports a
                                    // state other than Idle or Running.
                                    Monitor.Wait(Lock);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                _Writer.Cancel();
                            }
                            catch (Exception) {}
                            // A final state already recorded is kept; only an unfinished phase two
                            // is switched to Failed.
                            if (_SecondState == ProgressState.Idle
                                || _SecondState == ProgressState.Running)
                            {
                                _SecondState = ProgressState.Failed;
                            }
                            _Result.SetResult(ex);
                            Pulse();
                        }
                        finally
                        {
                            // The writer is disposed whatever happened above, whether or not End
                            // was called.
                            try
                            {
                                _Writer.Dispose();
                            }
                            catch
                            {
                                // Ignore here. Stream exceptions and load successful exceptions
                                // will come out when we try to get the result.
                            }
                        }
                    }
                    // Disposed outside the lock once phase two has finished or failed.
                    if (_Second != null)
                    {
                        _Second.Dispose();
                    }
                }
            }

            /// <summary>
            /// The two phases run in order on one worker thread; RunEnd depends on RunStream
            /// clearing _Writer when streaming fails.
            /// </summary>
            private void Run()
            {
                RunStream();
                RunEnd();
            }

            public void Start()
            {
                // If the thread cannot be started, the pair fails at once: it stores the
                // exception, releases the iterator, its monitor and the writer, and rethrows so
                // WriteIterator's finally block can cancel and close it.
                lock (Lock)
                {
                    try
                    {
                        new Thread(Run) { Name = "PropertyWriterUtilities.ProgressPair.Start Thread" }.Start();
                    }
                    catch (Exception ex)
                    {
                        _FirstState = ProgressState.Failed;
                        _Result.SetResult(ex);
                        try
                        {
                            _First.Dispose();
                        }
                        catch (Exception) { }
                        try
                        {
                            _Iterator.Dispose();
                        }
                        catch (Exception) { }
                        try
                        {
                            _Writer.Cancel();
                        }
                        catch (Exception) { }
                        throw;
                    }
                }
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // The result holder is released only on an explicit dispose, before the base
                    // class is disposed.
                    _Result.Dispose();
                }
                base.Dispose(disposing);
            }
        }
    }
}
