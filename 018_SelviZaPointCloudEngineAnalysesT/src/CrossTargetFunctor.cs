using System;
using System.Collections.Generic;
using SelviZa.PointCloudEngine;
using System.Runtime.CompilerServices;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    /// <summary>
    /// Wrapper class to expose TargetCenterFinding.TargetError 
    /// for use in MultiVariateOptimizer. 
    /// </summary>
    internal class CrossTargetFunctor : IMultiVariateFunctor
    {
        /// <summary>
        /// Mp target finder instance. 
        /// </summary>
        public TargetCenterFinding _MpTargetFinder;

        /// <summary>
        /// Parameterized constructor. 
        /// </summary>
        public CrossTargetFunctor(TargetCenterFinding pTargetFinder)
        {
            // The finder is stored as given, so each Func evaluation works against that same live
            // instance.
            _MpTargetFinder = pTargetFinder;
        }

        /// <summary>
        /// Func method override to call target error method. 
        /// </summary>
        /// <param name="rX">required offset values.</param>
        /// <returns>error.</returns>
        public double Func(List<double> rX)
        {
            // Exposes TargetError through the IMultiVariateFunctor shape so an optimizer can
            // minimize it over the candidate offsets in rX.
            return _MpTargetFinder.TargetError(rX);
        }
    }
}
