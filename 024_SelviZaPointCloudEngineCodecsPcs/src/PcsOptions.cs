using System;
using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine.Codecs.Pcs.Client
{
    /// <summary>
    /// This class describes the PointCloudSystem Codec service options.
    /// </summary>
    public static class PcsOptions
    {
        /// <summary>
        /// Describes the subsample power constraint.
        /// </summary>
        [Obsolete("Use NVGridSubsampleFilter to obtain subsampled query results.")]
        public const String SubsamplePowerConstraintName = "PointCloudEngine.Codecs.Pcs.Option.SubsamplePowerConstraint";

        /// <summary>
        /// Describes the normal estimator window width constraint.
        /// </summary>
        public const String NormalEstimatorWindowWidthOptionName = "PointCloudEngine.Codecs.Pcs.Option.NormalEstimatorWindowWidth";

        /// <summary>
        /// Subsample power-of-four for projected points field definition.
        /// </summary>
        [Obsolete("Use NVGridSubsampleFilter to obtain subsampled query results.")]
        public static FieldDescription SubsamplePowerConstraint
        {
            // The static descriptor is shared by every caller, so each read returns a copy;
            // mutating the result never alters the stored definition or what later callers see.
            get { return (FieldDescription)_SubsamplePowerConstraint.Clone(); }
        }

        /// <summary>
        /// Normal estimator window width field definition.
        /// </summary>
        public static FieldDescription NormalEstimatorWindowWidthOption
        {
            // Same copy-on-read rule as above, so callers may adjust the returned description
            // freely without affecting the shared static instance.
            get { return (FieldDescription)_NormalEstimatorWindowWidth.Clone(); }
        }

        /// <summary>
        /// Backing store for property <see cref="SubsamplePowerConstraint"/>.
        /// </summary>
        private static readonly FieldDescription _SubsamplePowerConstraint =
            new FieldDescription(SubsamplePowerConstraintName, TypeInfoFactory.GetTypeInfo(typeof(int)), false);

        /// <summary>
        /// Backing store for property <see cref="NormalEstimatorWindowWidthOption"/>.
        /// </summary>
        private static readonly FieldDescription _NormalEstimatorWindowWidth =
            new FieldDescription(NormalEstimatorWindowWidthOptionName, TypeInfoFactory.GetTypeInfo(typeof(int)), false);
    }
}
