/*
 * Keeps the single result of a monitored operation and tracks who must clean it up. SetResult
 * stores it once, moving NotSet to Set. GetResult either rethrows a stored exception wrapped,
 * gives each caller a clone of a releasable result, or hands the result out and marks it Returned.
 * Clear, run by Dispose or the finalizer, releases what the holder still owns according to that
 * state.
 */
using System;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core.Utilities.ServerSide
{
    public sealed class ProgressMonitorResultHolder : IDisposable
    {
        private object _Result;

        /// <summary>
        /// Set means the holder still owns the stored object; Returned means it, or a named-values
        /// clone of it, went to a caller.
        /// </summary>
        private enum ResultState
        {
            NotSet = 0,
            Set,
            Returned
        }

        private ResultState _State = ResultState.NotSet;
        private bool _IsClosed = false;

        /// <summary>
        /// Every cleanup failure is swallowed, so Dispose and the finalizer do not throw from here;
        /// the reference is dropped in every state.
        /// </summary>
        private void Clear()
        {
            // see ProgressMonitorArgs for details
            if (_State == ResultState.Set)
            {
                // dispose it when not yet returned
                var disposable = _Result as IDisposable;
                if (disposable != null)
                {
                    try
                    {
                        disposable.Dispose();
                    }
                    catch
                    {
                        // ignore dispose exception
                    }
                }

                var namedValues = _Result as NVNamedValues;
                if (namedValues != null)
                {
                    try
                    {
                        for (int index = 0; index < namedValues.TypeInfo.Fields.Count; ++index)
                        {
                            disposable = namedValues.GetValueByIndex(index) as IDisposable;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }
                    }
                    catch
                    {
                        // ignore dispose exception
                    }
                }
            }
            else if (_State == ResultState.Returned)
            {
                // call releasers
                var namedValues = _Result as NVNamedValues;
                // The caller's clone holds fresh clones of the releasable fields, so only the
                // originals kept here are released; any other returned object is left to the
                // caller.
                if (namedValues != null)
                {
                    try
                    {
                        for (int index = 0; index < namedValues.TypeInfo.Fields.Count; ++index)
                        {
                            IRReleasable releasable = namedValues.GetValueByIndex(index) as IRReleasable;
                            if (releasable != null)
                            {
                                releasable.Dispose();
                            }
                        }
                    }
                    catch
                    {
                        // ignore exceptions
                    }
                }
            }
            _Result = null;
        }

        public void SetResult(object result)
        {
            // While open, a second call throws even if the first result was already returned; once
            // closed the check is skipped, so a late result is stored and immediately cleaned up
            // by Clear.
            if ((!_IsClosed) && (_State != ResultState.NotSet))
            {
                throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.ResultAlreadySet);
            }
            _Result = result;
            _State = ResultState.Set;

            if (_IsClosed)
            {
                Clear();
            }
        }

        public object GetResult()
        {
            if (_IsClosed)
            {
                throw ObjectClosedExceptionFactory.ConstructFromClassName(GetType().Name);
            }
            if (_State == ResultState.NotSet)
            {
                return null;
            }

            var exception = _Result as Exception;
            if (exception != null)
            {
                throw SyroNo<OperationFailedException>.ConstructFromResource(exception, StringTable.ProcessFailed);
            }
            // Each call returns a new clone and the state stays Set, so Clear still treats the
            // original as owned here.
            var releasable = _Result as IRReleasable;
            if (releasable != null)
            {
                return releasable.Clone();
            }
            _State = ResultState.Returned;
            var namedValues = _Result as NVNamedValues;
            if (namedValues != null)
            {
                // Example: fields [42, R] with R releasable give a clone holding 42 and R.Clone(),
                // while R stays here for Clear to release.
                NVNamedValues clone = (NVNamedValues)namedValues.Clone();
                for (int index = 0; index < namedValues.TypeInfo.Fields.Count; ++index)
                {
                    releasable = namedValues.GetValueByIndex(index) as IRReleasable;
                    if (releasable != null)
                    {
                        clone.SetValueByIndex(index, releasable.Clone());
                    }
                }
                return clone;
            }
            return _Result;
        }

        public void Dispose()
        {
            if (!_IsClosed)
            {
                _IsClosed = true;
                Clear();
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Runs Clear only when Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~ProgressMonitorResultHolder()
        {
            Clear();
        }
    }
}
