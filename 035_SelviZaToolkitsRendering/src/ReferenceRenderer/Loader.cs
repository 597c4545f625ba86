/*
 * Loads point cloud blocks on a background worker and colours them into an activation record
 * cache. NewLoad queues a job on _NewestItemRunner only while requests are enabled; the job moves
 * the state to Loading, runs Load, then returns to Inactive and pulses _Lock. Load skips blocks
 * already cached at the requested version, downloads the rest in one call, colours each block and
 * reports progress through DataLoaded. DisableRequests and EndLoad ask a running load to stop by
 * setting EndPending, which Load checks after each block, and EndLoad then blocks until the state
 * is Inactive.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.Toolkits.Rendering.Buffers;
using SelviZa.ThreadingUtilities;

namespace SelviZa.Toolkits.Rendering.ReferenceRenderer
{
    public class Loader
        : IDisposable
    {
        #region Constructor
        /// <summary>
        /// Starts in Inactive, the only state from which SetState accepts a move to Loading.
        /// </summary>
        public Loader(IVisualizationManagerCacheable visualizationManager, RenderableBufferCache cache,
            BufferColoringHelperFactory bufferColoringHelperFactory, ActivationRecordCache activationRecordCache)
        {
            _VisualizationManager = visualizationManager;
            _Cache = cache;
            _BufferColoringHelperFactory = bufferColoringHelperFactory;
            _ActivationRecordCache = activationRecordCache;
            _State = State.Inactive;
            _NewestItemRunner = new NewestItemRunner("PCE block loading thread");
        }
        #endregion

        #region State Management
        /// <summary>
        /// SetState enforces the allowed moves: Inactive to Loading, Loading to EndPending or
        /// Inactive, and EndPending to Inactive.
        /// </summary>
        enum State
        {
            /// <summary>No block loading in progress.</summary>
            Inactive,
            /// <summary>A thread is currently loading blocks.</summary>
            Loading,
            /// <summary>The load was requested to stop.</summary>
            EndPending,
        }

        #region Methods
        /// <summary>
        /// Always throws, so SetState never reaches its assignment after an illegal move.
        /// </summary>
        private void ThrowIllegalLoad()
        {
            throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.IllegalLoadCommand);
        }

        /// <summary>
        /// Returns true only when every requested field has a match among the streamed fields; a
        /// requested location or normal field also matches its graphics double, float, int or short
        /// variants. For example, a request for location and colour passes against a stream of
        /// float graphics location and colour, and fails against a stream that lacks colour. An
        /// empty request returns true.
        /// </summary>
        private bool StreamedTypeHasColorerRequestedProperties(TypeInfo streamedType, TypeInfo colorerRequestedProperties)
        {
            foreach (var requestFS in colorerRequestedProperties.Fields)
            {
                bool found = false;
                foreach (var streamFS in streamedType.Fields)
                {
                    //String comparison because CD-Player (or CD-Viewer) might use different well-known names
                    if (requestFS.Equals(WellKnownFields.Location3DProperty) && IsLocation3DAlternative(streamFS))
                    {
                        found = true;
                        break;
                    }

                    if (requestFS.Equals(WellKnownFields.NormalProperty) && IsNormalAlternative(streamFS))
                    {
                        found = true;
                        break;
                    }

                    if (requestFS.Equals(streamFS))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsLocation3DAlternative(FieldDescription fs)
        {
            return fs.Equals(RenderingWellKnownFields.Location3DGraphicsDoubleProperty)
                   || fs.Equals(RenderingWellKnownFields.Location3DGraphicsFloatProperty)
                   || fs.Equals(RenderingWellKnownFields.Location3DGraphicsIntProperty)
                   || fs.Equals(WellKnownFields.Location3DProperty);
        }

        private bool IsNormalAlternative(FieldDescription fs)
        {
            return fs.Equals(RenderingWellKnownFields.NormalGraphicsFloatProperty)
                   || fs.Equals(RenderingWellKnownFields.NormalGraphicsShortProperty)
                   || fs.Equals(WellKnownFields.NormalProperty);
        }

        #region class DummyColorGenerator
        /// <summary>
        /// Stands in when the streamed blocks lack the fields the real colorer needs: GetColors
        /// leaves the buffers untouched, so those blocks are loaded without colouring.
        /// </summary>
        private class DummyColorGenerator : IColorGenerator
        {
            #region IColorGenerator Members

            public TypeInfo ShadingType
            {
                get
                {                    
                    return TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
                }
            }

            public void GetColors(TypeInfo propType, IList<FieldBuffer> propertyBuffers,
                IList<FieldBuffer> shadingBuffer, double[] transform, int pointCount)
            {

            }

            #endregion
        }
        #endregion

        /// <summary>
        /// Load routine.  Check to see if each block is already in cache (odd)
        /// if in cache, discard
        /// if not, download the missing blocks from the server.
        /// </summary>
        /// <param name="cookies">blocks that need to be downloaded.</param>
        private void Load(ICollection<BlockId> cookies, IColorGenerator colorGenerator, TypeInfo colorerRequestedProperties,
            int version)
        {
            var listToDownload = new List<BlockId>();
            int numEarlyCompletions = 0;
            PointRenderableBuffers temp;
            int actualVersion;

            // A block counts as done without a download when _Cache holds it with LoadVersion
            // equal to version, or when the activation record cache holds it at that version; a
            // block at any other version is downloaded again.
            foreach (var cookie in cookies)
            {
                if (_Cache.TryGetValue(cookie, out temp) && temp.LoadVersion == version)
                {
                    // already in cache - reference alive - don't need to re-download
                    ++numEarlyCompletions;
                }
                else if (_ActivationRecordCache.ContainsKey(cookie) 
                    && _ActivationRecordCache.TryGetVersion(cookie, out actualVersion) 
                    && actualVersion == version)
                {
                    // same as above
                    ++numEarlyCompletions;
                }
                else
                {
                    listToDownload.Add(cookie);
                }
            }

            // initial fraction done is amount in cache
            SetFractionDone((float)numEarlyCompletions / cookies.Count);

            // The manager takes raw block ids, so each BlockId is reduced to its Id list, kept in
            // the same order as listToDownload.
            var listToDownloadAsList = new List<IList<byte>>(listToDownload.Count);
            foreach (var l in listToDownload)
            {
                listToDownloadAsList.Add(l.Id);
            }

            IColorGenerator cgToUse = null;
            int cgVersion = int.MinValue;
            // The returned list is read as index-aligned with listToDownload: data[i] is paired
            // with listToDownload[i] below, and the finally block disposes the data of every
            // non-null entry.
            var data = _VisualizationManager.GetBlockDataList(listToDownloadAsList);            
            try
            {
                // Progress example: with 10 cookies of which 4 were cached, the first report is
                // 0.4 and each coloured block adds 0.1. With no cookies the division is 0/0, which
                // gives NaN for float.
                for (int i = 0; i < listToDownload.Count; ++i)
                {
                    var block = data[i];
                    // A null entry counts as completed, but it is not coloured or cached and
                    // raises no progress report.
                    if (null == block)
                    {
                        ++numEarlyCompletions;
                        continue;
                    }

                    // happens just in the 1st pass but that's ok and we don't need to run the check for every block
                    if (null == cgToUse)
                    {
                        // The colorer choice rests on the first non-null block's iterated type and
                        // is reused for the rest. With the dummy, cgVersion stays int.MinValue,
                        // and that is the version given to each ActivationRecord.
                        if (StreamedTypeHasColorerRequestedProperties(block.Data.IteratedType, colorerRequestedProperties))
                        {
                            cgVersion = version;
                            cgToUse = colorGenerator;
                        }
                        else
                        {
                            cgToUse = new DummyColorGenerator();
                        }
                    }

                    var cookie = listToDownload[i];
                    var data_block = new ActivationRecord(_BufferColoringHelperFactory, cgToUse, block, cookie, cgVersion);
                    data_block.DoColoring();

                    // and add to cache
                    _ActivationRecordCache.Add(new List<ActivationRecord> { data_block });

                    ++numEarlyCompletions;
                    SetFractionDone((float)numEarlyCompletions / cookies.Count);

                    // Stopping is checked only after a block is coloured and cached, so a
                    // requested end takes effect between blocks; records already added stay in the
                    // cache.
                    lock (_Lock)
                    {
                        if (_State == State.EndPending)
                        {
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Runs even on break or exception, so downloaded block data that was not yet
                // coloured is disposed as well as the processed blocks.
                for (int i = 0; i < data.Count; ++i )
                {
                    if (null != data[i])
                    {
                        data[i].Data.Dispose();
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Event handling
        #region Event handling - Data Loading
        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe on another
        /// thread between the check and the call cannot leave a null delegate to invoke. It runs on
        /// whichever thread called SetFractionDone: the load worker or the caller of Clear.
        /// </summary>
        protected virtual void OnDataLoaded(DataLoadedEventArgs e)
        {
            EventHandler<DataLoadedEventArgs> handler = DataLoaded;
            if (handler != null) handler(this, e);
        }
        #endregion
        #endregion

        #region Threading - Control
        #region Public Methods

        /// <summary>
        /// Blocks future NewLoad calls, asks a running load to stop and cancels queued work. Unlike
        /// EndLoad, it returns without waiting for the load to finish.
        /// </summary>
        public void DisableRequests()
        {
            lock (_Lock)
            {
                _RequestsEnabled = false;

                if (_State == State.Loading)
                {
                    SetState(State.EndPending);
                }

                // empty out the queue
                _NewestItemRunner.Cancel();
            }
        }

        public void EnableRequests()
        {
            lock (_Lock)
            {
                _RequestsEnabled = true;
            }
        }

        /// <summary>
        /// When requests are disabled, the call does nothing. The queued job takes _Lock only
        /// around state changes and not around Load itself, so DisableRequests and EndLoad can set
        /// EndPending while Load runs.
        /// </summary>
        public void NewLoad(ICollection<BlockId> nvCookies, IColorGenerator colorGenerator, 
            TypeInfo colorerRequestedProperties, int version)
        {
            lock (_Lock)
            {
                if (_RequestsEnabled)
                {
                    _NewestItemRunner.QueueItem(delegate
                    {
                        lock (_Lock)
                        {
                            SetState(State.Loading);
                        }

                        try
                        {
                            Load(nvCookies, colorGenerator, colorerRequestedProperties, version);
                        }
                        finally
                        {
                            lock (_Lock)
                            {
                                // Reached even when Load throws, so the state returns to Inactive
                                // and PulseAll wakes any thread waiting in EndLoadInner.
                                SetState(State.Inactive);

                                Monitor.PulseAll(_Lock);
                            }
                        }
                    });
                }
                else
                {
                    // everything else a caller needs to know is handled by the DisableRequests function
                }
            }
        }
        #endregion

        #region Helper Methods - Reset Point Cloud Loader
        /// <summary>
        /// Compares and stores under _FractionDoneLock but raises DataLoaded outside it, so
        /// handlers do not run while the lock is held; a repeated value raises nothing.
        /// </summary>
        private void SetFractionDone(float fractionDone)
        {
            bool beginRedraw = false;
            lock (_FractionDoneLock)
            {
                if (_FractionDone != fractionDone)
                {
                    _FractionDone = fractionDone;
                    beginRedraw = true;
                }
            }

            if (beginRedraw)
            {
                OnDataLoaded(new DataLoadedEventArgs (fractionDone));
            }
        }

        /// <summary>
        /// Must be called with _Lock held: Monitor.Wait requires ownership and releases the lock
        /// while waiting, which lets the load job's finally block take it, set Inactive and pulse.
        /// The loop re-checks the state after each wake.
        /// </summary>
        private void EndLoadInner()
        {
            if (_State == State.Loading)
            {
                SetState(State.EndPending);
            }

            // empty out the queue
            _NewestItemRunner.Cancel();

            // wait for an ongoing load to finish
            while (_State != State.Inactive)
            {
                Monitor.Wait(_Lock);
            }
        }

        /// <summary>
        /// Returns at once when no load is running; otherwise it stops the current load and waits
        /// for it. Requests stay enabled, so later NewLoad calls still queue.
        /// </summary>
        public void EndLoad()
        {
            lock (_Lock)
            {
                switch (_State)
                {
                    case State.Loading:
                    case State.EndPending:
                        break;

                    default:
                        return;
                }

                EndLoadInner();
            }
        }
        #endregion

        #region Class State Management - Reset Point Cloud Loader
        /// <summary>
        /// Validates the move from the current state before assigning; every caller holds _Lock.
        /// </summary>
        private void SetState(State newState)
        {
            switch (_State)
            {
                case State.Inactive:
                    if (newState != State.Loading)
                    {
                        ThrowIllegalLoad();
                    }
                    break;

                case State.Loading:
                    if (newState != State.EndPending && (newState != State.Inactive))
                    {
                        ThrowIllegalLoad();
                    }
                    break;

                case State.EndPending:
                    if (newState != State.Inactive)
                    {
                        ThrowIllegalLoad();
                    }
                    break;

                default:
                    ThrowIllegalLoad();
                    break;
            }

            _State = newState;
        }
        #endregion
       
        #region Class Methods
        /// <summary>
        /// Resets progress to zero, raising DataLoaded if it was not already zero, and empties both
        /// caches.
        /// </summary>
        public void Clear()
        {
            SetFractionDone(0.0f);
            _Cache.Clear();
            _ActivationRecordCache.Clear();
        }
        #endregion
        #endregion

        #region Threading - Management
        #region Finalization
        /// <summary>
        /// Guards Dispose(bool) so it runs once per instance.
        /// </summary>
        private void InnerDispose(bool isDisposing)
        {
            if (_IsDisposed)
            {
                return;
            }

            _IsDisposed = true;

            Dispose(isDisposing);
        }

        // Implement the IDisposable interface
        public void Dispose()
        {
            InnerDispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Ends any running load first, so Load has returned before the runner is disposed and the
        /// caches are cleared.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            EndLoad();

            _NewestItemRunner.Dispose();

            Clear();
        }

        // Does not _IsDispose
        ~Loader()
        {
            InnerDispose(false);
        }

        #endregion
        #endregion

        #region OldStuff
        /// <summary>
        /// Raised with the new fraction whenever reported progress changes, moving from 0 toward 1
        /// as blocks complete.
        /// </summary>
        public event EventHandler<DataLoadedEventArgs> DataLoaded;
        #endregion

        #region Attributes
        // we use a lock here to control access to change state from outside.
        // After disableRequests(), all public ones should pass, all others should fail until controlling any other made.
        private readonly object _Lock = new object();
        /// <summary>
        /// Kept separate from _Lock so that progress reporting does not contend with state changes.
        /// </summary>
        private readonly object _FractionDoneLock = new object();
        readonly IVisualizationManagerCacheable _VisualizationManager;
        readonly RenderableBufferCache _Cache;
        readonly BufferColoringHelperFactory _BufferColoringHelperFactory;
        readonly ActivationRecordCache _ActivationRecordCache;
        float _FractionDone;
        /// <summary>
        /// Read and written under _Lock, as is _State.
        /// </summary>
        bool _RequestsEnabled = true;
        readonly NewestItemRunner _NewestItemRunner;
        State _State;
        bool _IsDisposed;
        #endregion
    }
}
