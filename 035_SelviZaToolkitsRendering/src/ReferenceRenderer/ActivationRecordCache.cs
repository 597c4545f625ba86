using System.Collections.Generic;

namespace SelviZa.Toolkits.Rendering.ReferenceRenderer
{
    /// <summary>
    /// Thread-safe map from block id to activation record. Every member locks the dictionary
    /// itself.
    /// </summary>
    public class ActivationRecordCache
    {
        private readonly IDictionary<BlockId, ActivationRecord> _ActivationRecords;

        /// <summary>
        /// Ctor
        /// </summary>
        public ActivationRecordCache()
        {
            _ActivationRecords = new Dictionary<BlockId, ActivationRecord>();
        }

        /// <summary>
        /// Empties the cache.
        /// </summary>
        public void Clear()
        {
            lock (_ActivationRecords)
            {
                _ActivationRecords.Clear();
            }
        }

        /// <summary>
        /// Returns number of activation records in cache
        /// </summary>
        public int Count
        {
            get
            {
                int count;
                lock (_ActivationRecords)
                {
                    count = _ActivationRecords.Count;
                }
                return count;
            }
        }

        /// <summary>
        /// Returns true, if blockId of an activation record is in the cache.
        /// </summary>
        public bool ContainsKey(BlockId blockId)
        {
            bool contains;
            lock (_ActivationRecords)
            {
                contains = _ActivationRecords.ContainsKey(blockId);
            }
            return contains;
        }

        /// <summary>
        /// Adds activation records to the cache.
        /// </summary>
        public void Add(ICollection<ActivationRecord> records)
        {
            lock (_ActivationRecords)
            {
                foreach (var record in records)
                {
                    // A record for a block id already present replaces the old one without
                    // throwing.
                    _ActivationRecords[record.BlockId] = record;
                }
            }
        }

        /// <summary>
        /// Returns the version of an activation record given by its block id.
        /// </summary>
        public bool TryGetVersion(BlockId cookie, out int version)
        {
            var found = false;
            // Version is 0 when the block is missing, so check the return value rather than the
            // version.
            version = 0;
            lock (_ActivationRecords)
            {
                ActivationRecord activationRecord;
                if (_ActivationRecords.TryGetValue(cookie, out activationRecord))
                {
                    found = true;
                    version = activationRecord.LoadVersion;
                }
            }
            return found;
        }

        /// <summary>
        /// Returns a list of activation records
        /// </summary>
        public List<ActivationRecord> GetActivationRecords()
        {
            List<ActivationRecord> records;
            lock (_ActivationRecords)
            {
                // The list is a snapshot, so callers may enumerate it while other threads change
                // the cache.
                records = new List<ActivationRecord>(_ActivationRecords.Values);
            }
            return records;
        }

        /// <summary>
        /// Erases activation record from cache
        /// </summary>
        public void SetConsumed(ActivationRecord record)
        {
            lock (_ActivationRecords)
            {
                if (_ActivationRecords.ContainsKey(record.BlockId))
                {
                    _ActivationRecords.Remove(record.BlockId);
                }
            }
        }
    }
}
