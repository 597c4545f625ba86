/*
 * Holds a progress monitor and ties its lifetime to this handle. Target and GetMonitor return the
 * same stored monitor, and Dispose disposes it when it is not null. The monitor is assigned to
 * IDisposable without a cast, so its interface must be disposable, and a call to Dispose(false)
 * leaves it undisposed.
 */
using System;

namespace msclr
{
  /// <summary>
  /// Owns a progress monitor and disposes it together with itself.
  /// </summary>
  internal class ProgressMonitorHandle : IDisposable
  {
    private SelviZa.ApiFramework.Core.IVProgressMonitor m_handle;

    public ProgressMonitorHandle(SelviZa.ApiFramework.Core.IVProgressMonitor monitor)
    {
      m_handle = monitor;
    }

    public SelviZa.ApiFramework.Core.IVProgressMonitor Target()
    {
      return m_handle;
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        IDisposable disposable = m_handle;
        if (disposable != null)
        {
          disposable.Dispose();
        }
      }
    }

    public void Dispose()
    {
      Dispose(disposing: true);
      GC.SuppressFinalize(this);
    }

    public SelviZa.ApiFramework.Core.IVProgressMonitor GetMonitor()
    {
      return m_handle;
    }
  }
}
