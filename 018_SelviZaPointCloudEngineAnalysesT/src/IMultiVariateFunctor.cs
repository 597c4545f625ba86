/*
 * Declares a way to evaluate a scalar function of a list of doubles.
 */
using System.Collections.Generic;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    internal interface IMultiVariateFunctor
    {
        double Func(List<double> rX);
    }

}
