/*
 * Holds a progress monitor together with a list of other disposables and releases them all in one
 * Dispose call. The monitor is disposed first, then the list from its last element back to its
 * first.
 */
using System;
using System.Collections.Generic;

namespace CsUtility
{
  public class PceRunningInfo : IDisposable
  {
    private SelviZa.ApiFramework.Core.IVProgressMonitor _Monitor;
    private IList<IDisposable> _Disposables;

    public PceRunningInfo(SelviZa.ApiFramework.Core.IVProgressMonitor monitor, IList<IDisposable> disposables)
    {
      _Monitor = monitor;
      _Disposables = disposables;
    }

    ~PceRunningInfo()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      // Dispose(true) - Will clean up both managed and unmanaged resources.
      Dispose(true);
      // Removes current instance from finalizer queue as resources have been disposed properly (override: Finalize/destructor)
      // see: http://msdn.microsoft.com/en-us/library/system.gc.suppressfinalize.aspx
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only the explicit path disposes anything; the finalizer path just drops the references.
    /// Fields are nulled on both paths, so a second Dispose finds nothing to release.
    /// </summary>
    protected void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (_Monitor != null)
          _Monitor.Dispose();

        if (_Disposables != null)
        {
          for (int i = _Disposables.Count - 1; i >= 0;  i--)
          {
            _Disposables[i].Dispose();
          }
        }
      }
      _Disposables = null;
      _Monitor = null;
    }

    public SelviZa.ApiFramework.Core.IVProgressMonitor Monitor
    {
      get { return _Monitor; }
    }

    public IList<IDisposable> Disposables
    {
      get { return _Disposables; }
    }
  }
}
