/*
 * Caches renderable buffers by block id, limited by a total point count. AddOrSet enforces the
 * limit and disposes replaced buffers. EjectStaleBlocks disposes buffers that are off the current
 * list and from an older version. GetRecentBuffers returns buffers drawn within a time window.
 */
using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.Toolkits.Rendering.ReferenceRenderer {

class RenderableBufferCache {
  private readonly SortedDictionary<BlockId, PointRenderableBuffers> _Cache = new SortedDictionary<BlockId, PointRenderableBuffers>();
  
  /// <summary>
  /// Sum of the counts added for the cached buffers; it is compared with _Capacity.
  /// </summary>
  private long _PointCount;
  private long _Capacity;
  
  public RenderableBufferCache(long capacity) {
    _Capacity = capacity;
  }

  /// <summary>
  /// The third argument is added to the point count, and a replaced buffer is disposed and its
  /// count subtracted. This method locks _Cache, like the other members.
  /// </summary>
  public bool AddOrSet(BlockId key, PointRenderableBuffers buffer, int floats) {
    lock(_Cache) {
    PointRenderableBuffers old;
    bool hasOld = _Cache.TryGetValue(key, out old);
    // A replaced buffer's count is excluded from the check. For example, 3.9M cached, replacing
    // 200k with 300k, gives 4.0M against a limit of 4M, which is accepted. When refused, the cache
    // keeps neither the new buffer nor a reference to it.
    if (_PointCount - (hasOld ? old.PointCount : 0) + floats > _Capacity) {
      return false;
    }
    if (hasOld) {
      old.Dispose();
      _PointCount -= old.PointCount;
    }
    
    _Cache[key] = buffer;
    _PointCount += floats;

    return true;
    }
  }

  public void Clear() {
    lock(_Cache) {
      foreach (PointRenderableBuffers buffers in _Cache.Values) {
        buffers.Dispose();
      }
      _Cache.Clear();
      _PointCount = 0;
    }
  }

  /// <summary>
  /// A buffer is stale only when its block is absent from the given list and its version differs
  /// from the given one. It returns true when any buffer was removed.
  /// </summary>
  public bool EjectStaleBlocks(IList<NVBlockDescriptionEx> blocks, int version) {
    IList<NVBlockDescriptionEx> usedBlocks = new List<NVBlockDescriptionEx>(blocks);
    List<BlockId> blockIds = new List<BlockId>(blocks.Count);
    foreach (NVBlockDescriptionEx block in usedBlocks) {
      blockIds.Add(new BlockId(block.BlockId));
    }

    List<BlockId> stale = new List<BlockId>();
    lock (_Cache) {
      foreach (BlockId id in _Cache.Keys) {
        PointRenderableBuffers buffers = _Cache[id];

        bool usedLastTime;
        try {
          usedLastTime = blockIds.BinarySearch(id) >= 0;
        } catch(InvalidOperationException e) {
          // A comparison failure during the search is rethrown as LGDefaultException.
          throw SyroNo<LGDefaultException>.ConstructFromExceptionWithoutParameters(e);
        }

        bool isStale = !usedLastTime && buffers.LoadVersion != version;

        if (isStale) {
          _PointCount -= buffers.PointCount;
          stale.Add(id);
          buffers.Dispose();
        }
      }

      // Keys are removed after the loop, since the SortedDictionary cannot change while it is
      // being enumerated.
      foreach (BlockId id in stale) {
        _Cache.Remove(id);
      }
    }
    
    return stale.Count > 0;
  }

  /// <summary>
  /// Changing the limit evicts nothing; it only affects later AddOrSet calls.
  /// </summary>
  public void SetCapacity(long newCapacity) {
    lock(_Cache) {
      if (_Capacity == newCapacity) {
        return;
      }
      _Capacity = newCapacity;
    }
  }

  public bool TryGetValue(BlockId blockId, out PointRenderableBuffers buffers) {
    lock(_Cache) {
      return _Cache.TryGetValue(blockId, out buffers);
    }
  }

  /// <summary>
  /// Includes a buffer when LastDrawn plus the given milliseconds is not earlier than now. With 500
  /// ms, a buffer drawn 400 ms ago is included and one drawn 600 ms ago is not. A list is returned
  /// so callers can iterate without the lock.
  /// </summary>
  public IEnumerable<PointRenderableBuffers> GetRecentBuffers(DateTime now, long hysteresisFactor) {
    List<PointRenderableBuffers> result = new List<PointRenderableBuffers>();
    lock (_Cache) {
      foreach (KeyValuePair<BlockId,PointRenderableBuffers> pair in _Cache) {
        PointRenderableBuffers value = pair.Value;
        
        bool inThesePoints = value.LastDrawn.AddMilliseconds(hysteresisFactor) >= now;
        if (inThesePoints) {
          result.Add(value);
        }
      }
    }
    return result;
  }

}

}
