using System;
using System.Collections.Generic;
using System.Threading;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.Toolkits.Rendering.Buffers;
using SelviZa.Toolkits.Rendering.ReferenceRenderer;
using Xunit;

namespace Rendering.Tests
{
    /// <summary>
    /// The block loader of the cached renderer, on its loading thread, with a visualization
    /// manager that hands out no block data.
    /// </summary>
    public class BlockLoaderTests
    {
        /// <summary>
        /// A block source whose every fetch returns one null entry per requested id, so a load gets
        /// no block data. Members that throw are ones these tests must not reach.
        /// </summary>
        private sealed class BlockSource : IVisualizationManagerCacheable
        {
            /// <summary>Called on the loading thread with the number of the fetch, from 1.</summary>
            public Action<int> OnFetch = delegate { };
            public int Fetches;

            public IList<NVBlockDataEx> GetBlockDataList(IList<IList<byte>> blockIds)
            {
                // The count is taken atomically because fetches run on the loading thread while
                // the test reads from its own thread.
                OnFetch(Interlocked.Increment(ref Fetches));
                return new NVBlockDataEx[blockIds.Count];
            }

            public IVUniformIterator<NVBlockDescriptionEx> GetBlockList(ICamera camera, IVisualizationConstraints visualizationConstraints) { throw new NotSupportedException(); }
            public NVBlockDataEx GetBlockData(IList<byte> blockId) { throw new NotSupportedException(); }
            public EventHandler RedrawCallback { get; set; }
            public void Cancel() { }
            public IVProgressMonitor PinningProgressMonitor { get { return null; } }
            public TypeInfo RequestedPropertyTypes { get; set; }
            public ValueTypePropertyDataSource<T> GetTypedPropertyDataSource<T>(ICamera camera, IVisualizationConstraints visualizationConstraints, int bufferSize) where T : struct { throw new NotSupportedException(); }
            public PropertyDataSource GetPropertyDataSource(ICamera camera, IVisualizationConstraints visualizationConstraints, int bufferSize) { throw new NotSupportedException(); }
            public void OnChangeCamera(ICamera camera, IVisualizationConstraints visualizationConstraints) { }
            public IFilterBuilder Filter { get { return null; } }
            public void AddFilter(IFilterBuilder filter) { }
            public void ClearFilter() { }
            public bool HasFilter { get { return false; } }
            public bool HidePointsOutsideFilter { get; set; }
            public void Dispose() { }
        }

        private static readonly ICollection<BlockId> Blocks = new[] { new BlockId(new byte[] { 1, 2 }) };

        private static Loader NewLoader(BlockSource source)
        {
            return new Loader(source, new RenderableBufferCache(1000), new BufferColoringHelperFactory(100), new ActivationRecordCache());
        }

        private static void Load(Loader loader)
        {
            loader.NewLoad(Blocks, null, TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx)), 1);
        }

        /// <summary>Runs the action on its own thread; true when it ended within the time.</summary>
        private static bool EndsWithin(Action action, int milliseconds)
        {
            // A background thread, so a call that never returns cannot keep the test process
            // alive. Join returns false when the time runs out.
            Thread thread = new Thread(() => action());
            thread.IsBackground = true;
            thread.Start();
            return thread.Join(milliseconds);
        }

        [Fact]
        public void ALoadWhoseFetchFailsEndsSoLaterLoadsRunAndEndLoadReturns()
        {
            var source = new BlockSource();
            // Each fetch releases one count and each WaitOne takes one, so the second wait
            // succeeds only if a second fetch happened.
            var fetched = new Semaphore(0, 10);
            source.OnFetch = n =>
            {
                // The release comes before the throw, so the failing first fetch is still
                // signalled.
                fetched.Release();
                if (n == 1)
                {
                    throw new InvalidOperationException("block store unavailable");
                }
            };
            Loader loader = NewLoader(source);

            Load(loader);
            Assert.True(fetched.WaitOne(5000));
            // This load can only fetch if the failed load has ended. Dispose must then return as
            // well.
            Load(loader);

            Assert.True(fetched.WaitOne(5000), "the next load never fetched");
            Assert.True(EndsWithin(loader.Dispose, 5000), "Dispose did not return");
        }

        [Fact]
        public void EndLoadAfterRequestsAreDisabledWaitsForTheRunningLoad()
        {
            var source = new BlockSource();
            var fetching = new ManualResetEvent(false);
            var release = new ManualResetEvent(false);
            // The fetch blocks until the test releases it (at most 5 s), keeping the load running.
            source.OnFetch = n => { fetching.Set(); release.WaitOne(5000); };
            Loader loader = NewLoader(source);
            Load(loader);
            Assert.True(fetching.WaitOne(5000));

            loader.DisableRequests();
            var ended = new ManualResetEvent(false);
            // After 300 ms EndLoad must still be blocked. The event records whether it returned
            // later on.
            Assert.False(EndsWithin(() => { loader.EndLoad(); ended.Set(); }, 300), "EndLoad returned while the load was still running");

            // Once the fetch finishes, the blocked EndLoad must return.
            release.Set();
            Assert.True(ended.WaitOne(5000));
            loader.Dispose();
        }
    }
}
