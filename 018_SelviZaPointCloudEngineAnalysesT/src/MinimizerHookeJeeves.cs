using System;
using System.Collections.Generic;
using System.Linq;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    // Represents potential values of the optimisation target
    class OptValue
    {
        /// <summary>
        /// Holds the point by reference; probing in CheckAround modifies rX in place, including the
        /// caller's list.
        /// </summary>
        public OptValue(List<double> rX, double funcVal, MinimizerHookeJeeves rMhj)
        {
            _MrX = rX;
            _MFuncVal = funcVal;
            _MrMhj = rMhj;
        }

        // Shallow copy everything.
        public void ShallowCopyFrom(OptValue rOther)
        {
            // Afterwards both objects share the same list, so moving one moves the other.
            _MrX = rOther._MrX;
            _MFuncVal = rOther._MFuncVal;
            _MrMhj = rOther._MrMhj;
        }

        /// <summary>
        /// One exploratory sweep: for each coordinate tries +step, then -step, and keeps the first
        /// that lowers the value. Returns the new best value.
        /// </summary>
        public double CheckAround(List<double> step)
        {
            // A one-element step list is expanded to a uniform step for every dimension, e.g.
            // [0.5] in 3D becomes [0.5, 0.5, 0.5].
            if (step.Count == 1)
            {
                // All steps are equal.
                double val = step[0];

                step = new List<double>(_MrX.Count);
                for (int i = 0; i < _MrX.Count; ++i) step.Add(val);
            }

            // Probe along each dimension in the search space.
            for (int i = 0; i < _MrX.Count; ++i)
            {
                // Store the best value so far.
                double best = _MrX[i];

                // Try positive probe step.
                _MrX[i] = best + step[i];
                double positiveFunctionValue = _MrMhj.ApplyFunctor(_MrX);
                // Only strict improvement is accepted; ties restore the coordinate.
                if (positiveFunctionValue < _MFuncVal)
                {
                    _MFuncVal = positiveFunctionValue;
                    continue;
                } // if (positive step advanced search)
                else
                {
                    // Try negative probe step.
                    _MrX[i] = best - step[i];
                    double negativeFunctionValue = _MrMhj.ApplyFunctor(_MrX);
                    if (negativeFunctionValue < _MFuncVal)
                    {
                        _MFuncVal = negativeFunctionValue;
                        continue;
                    } // if (negative step advanced search)
                    else
                    {
                        // No improvement.
                        _MrX[i] = best;
                    }
                }
            } // for (each dimension)

            // Each sweep counts as one iteration toward the minimiser's limit.
            _MrMhj.IncrementIterationCount();

            return _MFuncVal;
        }


        #region Member variables
        public List<double> _MrX;
        public double _MFuncVal;
        public MinimizerHookeJeeves _MrMhj;
        #endregion
    };// class SelviZa.PointCloudEngine.Analyses.TargetFinder.OptValue


    // An implementation of the Hooke-Jeeves minimizer.
    class MinimizerHookeJeeves
    {
        // Defaults for the algorithm.
        private const double _HjDefaultInitialStepSize = 0.5;
        /// <summary>
        /// Search stops once every step falls below this; with the 0.2 reduction factor, 0.5 needs
        /// 7 reductions (0.5 × 0.2^7 ≈ 6.4e-6).
        /// </summary>
        private const double _HjDefaultFinalStepSize = 0.00001;
        private const double _HjDefaultStepReductionFactor = 0.2;
        /// <summary>
        /// An improvement must exceed this margin to count, which keeps tiny gains from looping
        /// forever.
        /// </summary>
        private const double _HjDefaultSignificantReduction = 1.0e-9;
        private const int _HjDefaultIterationLimit = 1000;

        IMultiVariateFunctor _MrFunctor;

        // Parameters of the algorithm.
        List<double> _MInitialStepSize;
        List<double> _MFinalStepSize;
        List<double> _MStepSize;
        double _MStepReductionFactor;
        double _MSignificantReduction;
        int _MIterationCount;
        int _MIterationLimit;

        // Constructor
        // rF               - Function to minimize (as function of params)
        public MinimizerHookeJeeves(IMultiVariateFunctor rF)
        {
            _MrFunctor = rF;

            _MInitialStepSize = new List<double>();
            _MFinalStepSize = new List<double>();
            _MStepSize = new List<double>();

            // Set some defaults.
            SetInitialStepSize(_HjDefaultInitialStepSize);
            SetFinalStepSize(_HjDefaultFinalStepSize);
            _MStepReductionFactor = _HjDefaultStepReductionFactor;
            _MSignificantReduction = _HjDefaultSignificantReduction;
            _MIterationCount = 0;
            _MIterationLimit = _HjDefaultIterationLimit;
        }

        private void SetInitialStepSize(double step)
        {
            _MInitialStepSize.Clear();
            // Non-positive steps fall back to the default.
            _MInitialStepSize.Add(step > 0.0 ? step : _HjDefaultInitialStepSize);
        }


        private void SetFinalStepSize(double step)
        {
            _MFinalStepSize.Clear();
            _MFinalStepSize.Add(step > 0.0 ? step : _HjDefaultFinalStepSize);
        }


        // Increments the iteration count from outside the class.
        public void IncrementIterationCount()
        {
            ++_MIterationCount;
        }


        // Wraps the function call.
        public double ApplyFunctor(List<double> rX)
        {
            return _MrFunctor.Func(rX);
        }


        /// <summary>
        /// Minimises in place: rParams ends up at the best point found. Returns 0 when the steps
        /// shrink below the final size, -1 when the iteration limit is hit.
        /// </summary>
        public int Minimize(List<double> rParams)
        {
            // Evaluate the function at the start point.
            double funcVal = ApplyFunctor(rParams);

            // Work with copies.
            int dim = rParams.Count;
            List<double> x = new List<double>(rParams.Count);
            foreach (double y in rParams)
            {
                double value = (double)y;
                x.Add(value);
            }
            // bestValue wraps the caller's list, so improvements are written straight back into
            // rParams.
            OptValue bestValue = new OptValue(rParams, funcVal, this);
            OptValue newValue = new OptValue(x, funcVal, this);


            // Start the searching around.
            _MStepSize = new List<double>(_MInitialStepSize);
            _MIterationCount = 0;

            while (_MIterationCount < _MIterationLimit)
            {
                // First, try to improve the result by exploring the function domain in the
                // neighborhood of the current best value.
                if (newValue.CheckAround(_MStepSize) < bestValue._MFuncVal - _MSignificantReduction)
                {
                    // To check for local maximum.
                    do
                    {
                        // Pattern move
                        for (int i = 0; i < dim; ++i)
                        {
                            // Pattern move: the base moves to the new point, and the probe jumps
                            // ahead by the same displacement, e.g. base 1 to new 1.5 gives probe
                            // 2.0.
                            double best = bestValue._MrX[i];
                            bestValue._MrX[i] = newValue._MrX[i];
                            newValue._MrX[i] += (newValue._MrX[i] - best);
                        }

                        // Make the new value the best one.
                        bestValue._MFuncVal = newValue._MFuncVal;

                        // Try a step ahead along the pattern move.
                        newValue._MFuncVal = ApplyFunctor(newValue._MrX);
                    } while (_MIterationCount < _MIterationLimit && (newValue.CheckAround(_MStepSize)
                                                                        < bestValue._MFuncVal - _MSignificantReduction));

                    // After the pattern moves stop helping, the probe restarts from the base; both
                    // now share one list.
                    newValue.ShallowCopyFrom(bestValue);
                } // if (no local max around current best value)
                else
                {
                    // Now, try to find a better value (function value) by trying to
                    // improve the step sizes.

                    // Check for a stopping condition.
                    int size = 0;

                    // The final step list is expanded lazily to match the step dimensions before
                    // comparing.
                    if (_MFinalStepSize.Count == 1)
                    {
                        // All steps are the same, so fill the list if needed.
                        double step = _MFinalStepSize[0];
                        _MFinalStepSize = new List<double>(_MStepSize.Count);
                        for (int i = 0; i < _MStepSize.Count; ++i) _MFinalStepSize.Add(step);
                    }

                    // Test if step is already finer than desired in each dimension.
                    for (int i = 0; i < _MStepSize.Count; ++i)
                    {
                        // Try a finer step size for each dimension.
                        _MStepSize[i] *= _MStepReductionFactor;

                        // Check for success.
                        if (_MStepSize[i] < _MFinalStepSize[i]) ++size;
                    }// for (each step size)

                    // Quit if no improvement.
                    if (size == _MStepSize.Count) return 0;
                } // else (no local max around current best value)

            }// while (haven't exceeded max allowed iterations)


            // Fell out of the main while loop, so have exceeded max allowed iterations.
            return -1;
        }// Minimize(List<double> rParams)

    };// class MinimizerHookeJeeves
}// namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
