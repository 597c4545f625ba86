/*
 * Builds the list of visible blocks, called cookies, on a background runner. Regenerate clones the
 * camera and constraints and queues a job. The job reads the full block list from the
 * visualization manager, stores it under _CookieLock and then raises CookiesLoaded. GetCookies
 * returns a copy of the last stored list.
 */
using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.ThreadingUtilities;

namespace SelviZa.Toolkits.Rendering.ReferenceRenderer {
  /** NewestItemRunner is a generic framework to be used here; when camera changes,
   * then a cookie thread loads cookies
   */
  internal class CookieLoader : IDisposable {
    private readonly object _CookieLock = new object();
    private readonly NewestItemRunner _NewestItemRunner;
    private readonly IVisualizationManagerCacheable _VisManager;
    private event EventHandler _CookiesLoaded;
    private IList<NVBlockDescriptionEx> _Cookies;
    /// <summary>
    /// Until Regenerate has been called, GetCookies returns an empty list.
    /// </summary>
    private bool _HasStarted;

    public CookieLoader(IVisualizationManagerCacheable visManager) {
      _VisManager = visManager;
      
      _NewestItemRunner = new NewestItemRunner("PCE cookie thread");
    }

    public void Regenerate(ICamera camera, IVisualizationConstraints constraints) {
      lock (_CookieLock) {
        _HasStarted = true;
      }

      // Clones are captured so that later changes by the caller do not affect the queued job.
      ICamera cam = (ICamera) camera.Clone();
      IVisualizationConstraints cons = constraints == null ? null : (IVisualizationConstraints) constraints.Clone();

      _NewestItemRunner.QueueItem(
        delegate {
          List<NVBlockDescriptionEx> cookies = new List<NVBlockDescriptionEx>();
          using (IVUniformIterator<NVBlockDescriptionEx> it = _VisManager.GetBlockList(cam, cons)) {
            
            while (it.HasNext) {
              cookies.Add(it.GetNext());
            }
          }
          EventHandler callback;
          lock (_CookieLock) {
            callback = _CookiesLoaded;
            _Cookies = cookies;
            // Wakes any thread waiting on _CookieLock once the new list is in place.
            System.Threading.Monitor.PulseAll(_CookieLock);
          }
          // The handler is invoked outside the lock, so handlers that call GetCookies do not
          // deadlock; if no handler is attached nothing is invoked.
          if (callback != null) {
            callback(this, new EventArgs());
          }
        }
      ); 
    }

    /// <summary>
    /// Accessors take _CookieLock, so the job reads a consistent handler list.
    /// </summary>
    public event EventHandler CookiesLoaded {
      add {
        lock (_CookieLock) {
          _CookiesLoaded += value;
        }
      }
      remove {
        lock (_CookieLock) {
          _CookiesLoaded -= value;
        }
      }
    }

    public List<NVBlockDescriptionEx> GetCookies() {
      lock (_CookieLock) {
        // Returns a copy, so callers may change it without affecting the stored list or other
        // callers.
        return _HasStarted && _Cookies != null ? new List<NVBlockDescriptionEx>(_Cookies) : new List<NVBlockDescriptionEx>();
      }
    }

    /// <summary>
    /// Stops the runner and drops all handlers.
    /// </summary>
    public void Dispose() {
      _NewestItemRunner.Dispose();
      _CookiesLoaded = null;
    }
  }
}
