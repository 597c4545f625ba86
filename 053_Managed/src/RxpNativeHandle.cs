/*
 * Holds a native pointer and frees it through Module1.A; Dispose() goes through Dispose(true) into
 * DisposeCore, where the disposed flag limits that path to one release.
 */
using System;
using System.Runtime.InteropServices;

public class RxpNativeHandle : IDisposable
{
    unsafe private LGSPCEC1* native;
    private int state;
    private bool disposed;
    unsafe private sbyte* buffer;
	
    private void ThrowIfDisposed()
	{
		if (disposed)
		{
			throw new RxpDisposedException();
		}
	}

	private void DisposeCore()
	{
		if (!disposed)
		{
			// Set before releasing, so a second Dispose call finds it true and skips release.
			disposed = true;
            ReleaseNative();
			GC.SuppressFinalize(this);
			return;
		}
	}
	unsafe private void ReleaseNative()
	{
        Module1.A(native);
        // Cleared so the field keeps no pointer to the released native object.
        native = null;
	}
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing){
			DisposeCore();
			return;
		}else{
            ReleaseNative();
		}
	}

	public void Dispose(){
        Dispose(true);
        GC.SuppressFinalize(this);
	}
}
