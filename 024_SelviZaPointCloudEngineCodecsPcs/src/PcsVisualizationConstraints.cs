using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.PointCloudEngine.Codecs.Pcs.Client
{
    /// <summary>
    /// This class describes the constraints to be used when
    /// visualizing PointCloud data.
    /// It can be used either as the only constraint or in
    /// conjunction with another one.
    /// </summary>
    public class PcsVisualizationConstraints : VisualizationConstraints, IConstraintBuilder
    {
        /// <summary>
        /// Backing store for the subsample power property.
        /// </summary>
        private int _SubsamplePower;

        /// <summary>
        /// Creates a instance.
        /// </summary>
        /// <param name="maxDisplayPointCount">The maximum number of points to display. The PointCloud server guarantees this point cloud size upper boundary.</param>
        /// <param name="maxLoadPointCount">The maximum number of points to load. The PointCloud server guarantees this point load upper boundary.</param>
        /// <param name="maxRenderError">The maximum render error of the visualization.</param>
        public PcsVisualizationConstraints(int maxDisplayPointCount, int maxLoadPointCount, double maxRenderError)
            : base(maxDisplayPointCount, maxLoadPointCount, maxRenderError)
        {
        }

        /// <summary>
        /// Creates a instance.
        /// </summary>
        /// <param name="maxDisplayPointCount">The maximum number of points to display. The PointCloud server guarantees this point cloud size upper boundary.</param>
        /// <param name="maxLoadPointCount">The maximum number of points to load. The PointCloud server guarantees this point load upper boundary.</param>
        /// <param name="maxRenderError">The maximum render error of the visualization.</param>
        /// <param name="subsampleRatio">The subsample ratio to be used for visualizing the point cloud.</param>     
        public PcsVisualizationConstraints(int maxDisplayPointCount, int maxLoadPointCount,
                                                    double maxRenderError, int subsampleRatio)
            : base(maxDisplayPointCount, maxLoadPointCount, maxRenderError)
        {
            // Goes through the property so the subsample ratio lands in the same backing field
            // that ToNVConstraint reads.
            SubsamplePower = subsampleRatio;
        }

        /// <summary>
        /// Subsample power to this
        /// </summary>
        public int SubsamplePower
        {
            get
            {
                return _SubsamplePower;
            }
            set
            {
                _SubsamplePower = value;
            }
        }

        /// <summary>
        /// Gets the nv constraint this has.
        /// </summary>
        /// <returns>NV constraint that was built from this.</returns>
        public NVElementaryNamedValues ToNVConstraint()
        {
            // Builds a fresh set holding only the subsample field; the display, load and render
            // error limits given to the constructor are not added here.
            NVElementaryNamedValuesEx ret = new NVElementaryNamedValuesEx();

            // Zero or a negative value means no subsampling: the field is left out and the
            // returned set stays empty, which lets this object be combined with another constraint
            // without adding anything.
            if (SubsamplePower > 0)
            {
                // Keyed by the field description, which is a fresh copy on each read, whereas the
                // query constraint keys by the bare option name.
                ret.AddField(PcsOptions.SubsamplePowerConstraint, SubsamplePower);
            }

            return ret;
        }
    }
}
