using System.Collections.Generic;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    /// <summary>
    /// Takes columns that are already decompressed. GetTargets is meant to be called after EndAdd.
    /// </summary>
    public interface ITargetFinderInner
    {
        void AddColumn(int columnIndex, byte[] columnData);
        void EndAdd();
        IEnumerable<TargetCenterInfo> GetTargets();
    }

    /// <summary>
    /// Receives compressed scan columns and returns the targets found in them.
    /// </summary>
    public interface ITargetFinder : ITargetFinderInner
    {
        /// <summary>
        /// Only the first lengthInBytes bytes of columnData hold compressed data.
        /// </summary>
        void AddColumn(int columnIndex, int lengthInBytes, byte[] columnData);
    }

}
