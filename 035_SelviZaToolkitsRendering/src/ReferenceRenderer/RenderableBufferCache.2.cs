/*
 * Wraps an LRU map from BlockId to loaded point buffers, weighted by point count, and serialises
 * every access through one lock. Besides plain lookups it can list buffers drawn within a recent
 * time window and remove buffers whose load version differs from the current one unless the caller
 * still needs them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PrivateUtilities;

namespace SelviZa.Toolkits.Rendering.ReferenceRenderer
{
    public class RenderableBufferCache
    {
        public RenderableBufferCache(long capacity)
        {
            // The capacity is passed to the map, and AddOrSet supplies each entry's point count as
            // its weight.
            _BufferCache = new LRUMapDisposable<BlockId, PointRenderableBuffers>(capacity);
        }

        public void SetCapacity(long capacity)
        {
            lock (_Lock)
            {
                _BufferCache.SetCapacity(capacity);
            }
        }

        public bool ContainsKey(BlockId key)
        {
            lock (_Lock)
            {
                return _BufferCache.ContainsKey(key);
            }
        }

        public void AddOrSet(BlockId key, PointRenderableBuffers buffers, int pointCount)
        {
            lock (_Lock)
            {
                _BufferCache.AddOrSet(key, buffers, pointCount);
            }
        }

        public bool TryGetValue(BlockId key, out PointRenderableBuffers buffers)
        {
            lock (_Lock)
            {
                return _BufferCache.TryGetValue(key, out buffers);
            }
        }

        public void Clear()
        {
            lock (_Lock)
            {
                _BufferCache.Clear();
            }
        }

        /// <summary>
        /// Returns all buffers which have been drawn in the last maxAge milliseconds.
        /// </summary>
        public IEnumerable<PointRenderableBuffers> GetRecentBuffers(DateTime currentTime, long maxAge)
        {
            // Results are copied into a list so the caller enumerates them after the lock is
            // released.
            var result = new List<PointRenderableBuffers>();

            lock (_Lock)
            {
                PointRenderableBuffers buffers = null;
                foreach (var blockId in _BufferCache.Keys)
                {
                    _BufferCache.TryGetWithoutTouching(blockId, ref buffers);
                    // Buffers whose LastDrawn equals or lies after currentTime are skipped, so the
                    // age computed below is always positive.
                    if (currentTime.CompareTo(buffers.LastDrawn) <= 0)
                    {
                        continue;
                    }

                    // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds: a
                    // difference of 25000000 ticks is 2500 ms, which a maxAge of 2000 skips.
                    var age = (currentTime.Ticks - buffers.LastDrawn.Ticks)/10000;
                    if (age > maxAge)
                    {
                        continue;
                    }

                    result.Add(buffers);
                }
            }

            return result;
        }

        /// <summary>
        /// Ejects all blocks which are not used anymore (version mismatch and keepSet does not contain block)
        /// </summary>
        public bool EjectStaleBlocks(ICollection<NVBlockDescriptionEx> keepSet, int curVersion)
        {
            var changed = false;
            lock (_Lock)
            {
                // Maps each stale key to whether it should be removed; it starts true and is
                // cleared for keys in keepSet.
                var blockCache = new Dictionary<BlockId, bool>(_BufferCache.Keys.Count);
                PointRenderableBuffers value = null;
                foreach (var key in _BufferCache.Keys)
                {
                    _BufferCache.TryGetWithoutTouching(key, ref value);
                    if (value.LoadVersion != curVersion)
                    {
                        // eject stale blocks
                        blockCache.Add(key, true);
                    }
                }

                if (blockCache.Count > 0)
                {
                    foreach (var iterator in keepSet)
                    {
                        var id = new BlockId(iterator.BlockId);

                        // The lookup relies on BlockId equality, so a freshly built id matches a
                        // cached key with the same bytes.
                        if (blockCache.ContainsKey(id))
                        {
                            blockCache[id] = false;
                            // The return value is true only when a stale block was found in
                            // keepSet and kept, not when blocks were removed.
                            changed = true;
                        }
                    }

                    // Removal happens in a separate pass so the cache's key collection is not
                    // changed while it is being enumerated.
                    foreach (var keyValuePair in blockCache)
                    {
                        if (keyValuePair.Value)
                        {
                            _BufferCache.Remove(keyValuePair.Key);
                        }
                    }
                }
            }

            return changed;
        }

        readonly LRUMapDisposable<BlockId, PointRenderableBuffers> _BufferCache;

        readonly object _Lock = new object();
    }
}
