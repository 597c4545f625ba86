/*
 * Wraps one native object pointer behind IDisposable. G, D, H and the A overloads taking a bool or
 * a buffer first run ThrowIfDisposed, which throws ObjectDisposedException while the pointer is
 * null, then read the object or pass it to Module1; the A overloads taking a code or a handle skip
 * that check and never touch the pointer. Dispose runs B(true), which calls DestroyNative.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

public class LGSPCEJW : IDisposable
{
	private unsafe void* nativeReader;

	private unsafe void ThrowIfDisposed()
	{
		if (nativeReader == null)
		{
			throw new ObjectDisposedException("C10FileReader");
		}
	}

	public unsafe LGSPCEJW()
	{
		nativeReader = null;
	}

	private unsafe void DestroyNative()
	{
		LGSPCEO2* ptr = (LGSPCEO2*)nativeReader;
		if (ptr == null)
		{
			return;
		}
		// Module1.C gets the object first, then Module1.A with 1u; the pointer that call returns
		// is not kept.
		Module1.C(ptr);
		LGSPCEO2* ptr2 = ptr;
		void* result;
		if (ptr2 != null)
		{
			result = Module1.A(ptr2, 1u);
		}
		else
		{
			result = null;
		}
		// Clearing the pointer makes later calls throw and a second DestroyNative return at once.
		nativeReader = null;
	}

	public unsafe int G()
	{
		ThrowIfDisposed();
		int result = *(int*)nativeReader;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool D()
	{
		ThrowIfDisposed();
		bool result = Module1.B((LGSPCEO2*)nativeReader);
		return result;
	}

	public unsafe void A([MarshalAs(UnmanagedType.U1)] bool value)
	{
		ThrowIfDisposed();
		Module1.A((LGSPCEO2*)nativeReader, value);
	}

	public unsafe int H()
	{
		ThrowIfDisposed();
		int numChannelsPerPoint = Module1.A((LGSPCEO2*)nativeReader);
		return numChannelsPerPoint;
	}

	public unsafe int A(byte[] buffer, int count)
	{
		ThrowIfDisposed();
		int channelId = Module1.A((LGSPCEO2*)nativeReader, buffer, count);
		return channelId;
	}

	public unsafe void* A(ushort code)
	{
		void* result = Module1.A(code);
		return result;
	}

	public unsafe uint A(void* handle)
	{
		uint result = Module1.A(handle);
		return result;
	}

	protected virtual void B([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DestroyNative();
		}
	}

	public void Dispose()
	{
		B(true);
		GC.SuppressFinalize(this);
	}
}
