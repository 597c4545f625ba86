/*
 * Keeps a caller's LGSPCEAJX pointer, a native block of C 20-byte entries and D managed flags;
 * Dispose reaches B through A(true) and Release, and B passes each non-null pointer to Module1 and
 * nulls it, so repeat calls do nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

internal class LGSPCEACD : LGSPCENP
{
	public unsafe LGSPCEAJX* bx;

	public unsafe LGSPCEABA* bz;

	public int C;

	public int D;

	public bool[] E;

	public unsafe LGSPCEACD(LGSPCEAJX* source, int entryCount, int flagCount)
	{
		bx = source;
		C = entryCount;
		D = flagCount;
		E = new bool[flagCount];
		ulong num = (ulong)C;
		// Guards C*20 against wrap: C=3 passes 60 to Module1.A; a C past ulong.MaxValue/20, or a
		// negative one, passes ulong.MaxValue.
		ulong num2 = ((num <= 922337203685477580L) ? (num * 20) : ulong.MaxValue);
		LGSPCEABA* ptr = (LGSPCEABA*)Module1.A(num2);
		bz = ptr;
	}

	private void Release()
	{
		B();
	}

	public unsafe void B()
	{
		if (bx != null)
		{
			long num = (long)bx;
			Module1.A(0L, (void*)num);
			bx = null;
		}
		if (bz != null)
		{
			long num = (long)bz;
			Module1.E((void*)num);
			bz = null;
		}
	}

	protected virtual void A([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Release();
		}
	}

	public void Dispose()
	{
		A(true);
		GC.SuppressFinalize(this);
	}
}
