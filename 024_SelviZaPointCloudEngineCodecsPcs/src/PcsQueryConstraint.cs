using System;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;


namespace SelviZa.PointCloudEngine.Codecs.Pcs.Client
{
    /// <summary>
    /// This class describes the constraints to be used when querying PointCloud data.
    /// </summary>
    [Obsolete("Use NVGridSubsampleFilter to obtain subsampled query results.")]
    public class PcsQueryConstraint : PointCloudQueryConstraintFieldByField
    {
        /// <summary>
        /// Backing store for the subsample power property.
        /// </summary>
        private int _SubsamplePower;

        /// <summary>
        /// Constraint: subsample power-of-four for projected points.
        /// Used to compute k*k tiles input points at subsample stage.
        /// </summary>
        public int SubsamplePower
        {
            set { _SubsamplePower = value; }
        }

        /// <summary>
        /// Creates N/V pairs from this object.
        /// </summary>
        /// <returns>N/V pair as <see cref="NVElementaryNamedValues"/>.</returns>
        public override NVElementaryNamedValues ToNVConstraint()
        {
            // Starts from the base class pairs so the inherited constraints travel with the
            // request, and this class only appends its own field.
            NVElementaryNamedValuesEx nv = base.ToNVConstraintInternal();
            // Always sends the subsample field, even when it was never set and so holds zero;
            // unlike the visualization constraints, there is no positive-value check here.
            nv.AddField(PcsOptions.SubsamplePowerConstraintName, _SubsamplePower);
            return nv;
        }
    }
}
