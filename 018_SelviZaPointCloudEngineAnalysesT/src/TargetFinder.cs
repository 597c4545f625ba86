using SelviZa.PointCloudEngine.Analyses.ColumnStream;
using System.Collections.Generic;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    /// <summary>
    /// Private implementation of target finder
    /// </summary>
    internal class TargetFinder : ITargetFinderInner
    {
        /// <summary>
        /// The processor runs the algorithms, which report to the consumer; this class only
        /// forwards calls between them.
        /// </summary>
        private readonly IColumnStreamProcessor _Processor;
        private readonly TargetConsumer _Consumer;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="processor">Column processor</param>
        /// <param name="consumer">Consumer</param>
        public TargetFinder(IColumnStreamProcessor processor, TargetConsumer consumer)
        {
            _Processor = processor;
            _Consumer = consumer;
        }

        /// <summary>
        /// Add a column of data
        /// </summary>
        /// <param name="columnIndex">Column index</param>
        /// <param name="columnData">Data in the column</param>
        public void AddColumn(int columnIndex, byte[] columnData)
        {
            _Processor.Add(columnIndex, columnData);
        }

        /// <summary>
        /// Inform target finder that no more data will be added
        /// </summary>
        public void EndAdd()
        {
            // The processor is flushed before the consumer is marked done, so any targets the
            // final flush emits still reach the consumer.
            _Processor.EndAdd();
            _Consumer.SetDone();
        }

        /// <summary>
        /// Provide a list of found targets
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TargetCenterInfo> GetTargets()
        {
            // Results are complete only after EndAdd has called SetDone.
            return _Consumer.GetTargets();
        }
    }
}
