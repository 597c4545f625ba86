/*
 * Wraps a pointer to a native LGSPCEALE object. Each query first checks G and returns a default
 * when the pointer is null or G fails: 0, false, an empty string, or -1 for Q. Dispose(true)
 * reaches F, which passes the pointer to Module1.A and then clears it.
 */
using System;
using System.Runtime.InteropServices;

public class LGSPCEAAM : LGSPCEZW, IDisposable
{
	private unsafe LGSPCEALE* nativeObject;

	private void ReleaseNative()
	{
		F();
	}

	public virtual unsafe void F()
	{
		// A null pointer means F has already run, so repeated F or Dispose calls stop here.
		if (nativeObject == null)
		{
			return;
		}
		Module1.A(nativeObject, 1u);
		nativeObject = null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual unsafe bool G()
	{
		// Every guarded member relies on this check: the pointer must be non-null and Module1.F
		// must return true.
		return nativeObject != null && Module1.F(nativeObject);
	}

	public virtual unsafe int H()
	{
		return G() ? Module1.E(nativeObject) : 0;
	}

	public virtual unsafe int K()
	{
		return G() ? Module1.I(nativeObject) : 0;
	}

	public virtual unsafe int L()
	{
		return G() ? Module1.H(nativeObject) : 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual unsafe bool M()
	{
		return G() && Module1.ea(nativeObject);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual unsafe bool N()
	{
		return G() && Module1.eb(nativeObject);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool D()
	{
		// Like the guarded members, this checks G before calling native code.
		return G() && Module1.ee(nativeObject);
	}

	public unsafe string C()
	{
		if (!G())
		{
			return string.Empty;
		}
		sbyte* text = Module1.A(nativeObject);
		// Reads bytes from the returned pointer up to the first zero byte.
		return new string(text);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool A(int value)
	{
		return G() && Module1.A(nativeObject, value);
	}

	public virtual unsafe int O(int value)
	{
		return G() ? Module1.B(nativeObject, value) : 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual unsafe bool P()
	{
		return G() && Module1.C(nativeObject);
	}

	public virtual unsafe int Q()
	{
		// Q falls back to -1, where the other int queries fall back to 0.
		return G() ? Module1.G(nativeObject) : -1;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// With disposing false nothing is released.
		if (disposing)
		{
			ReleaseNative();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
