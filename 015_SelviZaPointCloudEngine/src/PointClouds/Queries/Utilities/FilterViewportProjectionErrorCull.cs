/*
 * Packs a viewport and a projection error limit into an NVFilter that culls a point cloud query.
 * The constructor rejects a null viewport and stores the limit as given. ToNVFilter builds a new
 * NVFilterEx on every call. Equals and GetHashCode both work on those generated filters, so
 * whether the two agree depends on NVFilter's own equality.
 */
using System;

using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Tuples;

using SelviZa.Exceptions;

using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
    /// <summary>
    /// Culling filter for viewport and projection error.
    /// </summary>
    public class FilterViewportProjectionErrorCull : IFilterBuilder
    {
        private readonly NVViewport _Viewport;
        private readonly double _ProjectionErrorLimit;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="viewport"></param>
        /// <param name="projectionErrorLimit"></param>
        public FilterViewportProjectionErrorCull(NVViewport viewport, double projectionErrorLimit)
        {
            // The null check runs before anything is stored, so every constructed instance holds a
            // viewport for ToNVFilter to add.
            if (viewport == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("viewport");

            this._Viewport = viewport;
            // The limit is not range-checked. Zero, negative or NaN values go into the filter
            // unchanged.
            this._ProjectionErrorLimit = projectionErrorLimit;
        }

        /// <summary>
        /// Implements IFilterBuilder. See base class.
        /// </summary>
        /// <returns></returns>
        public NVFilter ToNVFilter()
        {
            NVFilterEx nvf = new NVFilterEx();

            nvf.AddField(WellKnownFields.ViewportQueryConstraint, _Viewport);
            nvf.AddField(WellKnownFields.PointProjectionErrorLimitQueryConstraint, _ProjectionErrorLimit);

            return nvf;
        }

        /// <summary>
        /// Equality based on the generated filter.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (object.ReferenceEquals(this, obj) == true)
                return true;

            FilterViewportProjectionErrorCull cull = obj as FilterViewportProjectionErrorCull;
            if (cull == null)
                return false;

            // Each comparison builds two fresh filters, so equality costs two filter constructions
            // rather than a field-by-field comparison.
            return this.ToNVFilter().Equals(cull.ToNVFilter());
        }

        /// <summary>
        /// Boilerplate.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return this.ToNVFilter().GetHashCode();
        }
    }
}
