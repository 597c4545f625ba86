/*
 * Wraps a native point-stream handle in a disposable class and defines a small exception hierarchy
 * for stream failures. Dispose(true) closes the stream once, guarded by _IsDisposed, while
 * Dispose(false) closes it without checking or setting that flag. CheckDisposed throws
 * RxpClosedException once the object is disposed.
 */
namespace SelviZa.ForeignCodecs.Rxp.Managed
{
	using System.Runtime.InteropServices;
	/// <summary>
	/// Shared base type, so one catch clause handles every Rxp exception below.
	/// </summary>
	public class RxpExceptionBase : System.Exception
	{
		public RxpExceptionBase() : base()
		{
		}
	}
	public class RxpConnectionException : SelviZa.ForeignCodecs.Rxp.Managed.RxpExceptionBase
	{
		public RxpConnectionException() : base()
		{
		}
	}
	public class RxpClosedException : SelviZa.ForeignCodecs.Rxp.Managed.RxpExceptionBase
	{
		public RxpClosedException() : base()
		{
		}
	}
	public class RxpReadException : SelviZa.ForeignCodecs.Rxp.Managed.RxpExceptionBase
	{
		public RxpReadException() : base()
		{
		}
	}
	public class Scan : System.IDisposable
	{
		unsafe private SelviZa.ForeignCodecs.Rxp.Managed.point3dstream* _PointStream;
		private int _SyncToPps;
		private bool _IsDisposed;
		unsafe private sbyte* _Location;
		/// <summary>
		/// Throws once disposed, since _PointStream is null by then.
		/// </summary>
		private void CheckDisposed()
		{
			if (this._IsDisposed)
			{
				throw new SelviZa.ForeignCodecs.Rxp.Managed.RxpClosedException();
			}
		}
		private void DisposeStream()
		{
			if (this._IsDisposed == false)
			{
				// The flag is set before closing, so a repeated call skips the native close.
				this._IsDisposed = true;
				unsafe
				{
					NativeMethods.scanifc_point3dstream_close(this._PointStream);
					this._PointStream = null;
					System.GC.SuppressFinalize((System.Object)this);
				}
			}
		}
		private void CloseStream()
		{
			unsafe
			{
				NativeMethods.scanifc_point3dstream_close(this._PointStream);
				this._PointStream = null;
			}
		}
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]System.Boolean disposing)
		{
			if (disposing)
			{
				if (this._IsDisposed == false)
				{
					this._IsDisposed = true;
					unsafe
					{
						NativeMethods.scanifc_point3dstream_close(this._PointStream);
						this._PointStream = null;
						System.GC.SuppressFinalize((System.Object)this);
					}
				}
			}
			else
			{
				// Unlike the disposing path, this leaves _IsDisposed unchanged.
				this.CloseStream();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			// Dispose(true) suppresses finalization only on its first run, so this call still
			// covers repeated calls.
			System.GC.SuppressFinalize((System.Object)this);
		}
	}
}
