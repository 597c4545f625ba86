using System;
using System.Threading;
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.Toolkits.Rendering.Buffers;
using SelviZa.Toolkits.Rendering.ReferenceRenderer;
using SelviZa.ThreadingUtilities;

namespace SelviZa.Toolkits.Rendering
{
    /// <summary>
    /// Shared base for renderers, owning the visualization manager, the filter state and the
    /// dispose pattern.
    /// </summary>
    abstract class PointCloudRendererCommon : IDisposable
    {
        #region constructor/destructor
        protected PointCloudRendererCommon(IVisualizationManager visualizationManager)
        {
            _VisualizationManager = visualizationManager;
        }
        #endregion

        public abstract void ReloadGraphics();

        #region IPointCloudRenderer members
        public TypeInfo RequestedPropertyTypes
        {
            get { return _VisualizationManager.RequestedPropertyTypes; }
        }

        #region SetFilter
        /// <summary>
        /// Set the filter to use when gathering data from the <see cref="PointCloudVisualizationManager"/>.
        /// </summary>
        /// <param name="filter">The filter to use.</param>
        protected virtual bool InnerSetFilter(IFilterBuilder filter)
        {
            bool ret = false;
            if (!SameFilter(_LastFilter, filter))
            {
                ((IVisualizationManager2)_VisualizationManager).SetFilter(filter);
                _LastFilter = filter;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// See <see cref="IPointCloudRenderer.SetFilter"/>.
        /// </summary>
        /// <param name="filter">The filter to use.</param>
        public virtual void SetFilter(IFilterBuilder filter)
        {
            InnerSetFilter(filter);
        }

        #region Helpers - compare
        /// <summary>
        /// Filters are treated as equal when they are the same reference or convert to equal filter
        /// values; two nulls count as equal.
        /// </summary>
        private static bool SameFilter(IFilterBuilder lastFilter, IFilterBuilder filter)
        {
            if (object.ReferenceEquals(lastFilter, filter))
            {
                return true;
            }

            if (null == lastFilter && null != filter || null != lastFilter && null == filter)
            {
                return false;
            }

            if (lastFilter.ToNVFilter().Equals(filter.ToNVFilter()))
            {
                return true;
            }

            return false;
        }
        #endregion

        #endregion
        #endregion

        #region threading
        #region members

        protected bool IsDisposed
        {
            get { return _IsDisposed; }
        }

        public object Lock
        {
            get { return _Lock; }
        }

        public object CameraLock
        {
            get { return _CameraLock; }
        }
        #endregion

        #region IDisposable members
        // Implement the IDisposable interface
        private void InnerDispose(bool isDisposing)
        {
            // The check and set under the lock make concurrent Dispose calls run the cleanup only
            // once.
            lock (Lock)
            {
                if (IsDisposed)
                {
                    return;
                }

                _IsDisposed = true;
            }

            // Call the virtual method
            Dispose(isDisposing);
        }

        public void Dispose()
        {
            InnerDispose(true);
            GC.SuppressFinalize(this);
        }

        // Since we cannot call down into child versions, we'll call a virtual here, which we can
        // go down into.
        protected virtual void Dispose(bool isDisposing)
        {
            // The manager is disposed only on an explicit Dispose, never from the finalizer,
            // because it may already have been collected.
            if (isDisposing)
            {
                _VisualizationManager.Dispose();
            }
        }

        // Does not _IsDisposed
        ~PointCloudRendererCommon()
        {
            InnerDispose(false);
        }
        #region Helpers
        /// <summary>
        /// Throws once disposal has begun; members call this to refuse use after Dispose.
        /// </summary>
        protected void CheckDisposed()
        {
            if (_IsDisposed)
            {
                throw ObjectClosedExceptionFactory.ConstructFromClassName("PointCloudRenderer");
            }
        }
        #endregion
        #endregion
        #endregion

        #region attributes
        /// <summary>
        /// Owned by this renderer and disposed along with it.
        /// </summary>
        protected readonly IVisualizationManager _VisualizationManager;
        /// <summary>
        /// store the filter so we can quickly see if we need to
        /// redo the downloads - filter change only, so that all pointclouds go.
        /// </summary>
        IFilterBuilder _LastFilter;

        // we use a lock here to control access to change state from outside.
        // After disableRequests(), all public ones should pass, all others should fail until controlling any other made.
        private readonly object _Lock = new object();
        /// <summary>
        /// A separate lock for camera state, so camera updates do not contend with the main lock.
        /// </summary>
        private readonly object _CameraLock = new object();
        bool _IsDisposed;
        #endregion
    }
}
