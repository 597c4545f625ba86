/*
 * Wraps a pointer to a native reader, with G reporting whether that pointer is still set, and the
 * other public queries returning 0, false or -1 instead when it is not. O resets a cursor that P
 * advances and Q reads. Dispose runs A(true), then Destroy, then F, which passes the pointer to
 * Module1.A and clears it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class LGSPCENX : LGSPCEZW, IDisposable
{
	private unsafe LGSPCECN* nativeReader;

	private int currentIndex;

	[return: MarshalAs(UnmanagedType.U1)]
	private unsafe bool TryGetRangeAndNoise(double* noise, double* range, int scannerModel)
	{
		int model;
		bool result;
		if (!this.G())
		{
			result = false;
		}
		else
		{
			*range = Module1.A(this.nativeReader, 50, 0.0);
			*range -= 30.0;
			*range /= 1000.0;
			// 30 is subtracted and the result divided by 1000: 1530 gives 1.5, and 20 gives -0.01,
			// which is clamped to 0.
			if (*range < 0.0)
			{
				*range = 0.0;
			}
			// A zero range takes a per-model default: 79.0 for models 6000, 6100 and 6200, and
			// 53.5 for any other.
			if (*range <= 0.0)
			{
				model = scannerModel;
				if (model != 6000 && model != 6100)
				{
					if (model != 6200)
					{
						*range = 53.5;
					}
					else
					{
						*range = 79.0;
					}
				}
				else
				{
					*range = 79.0;
				}
			}
			*noise = 0.1;
			result = true;
		}
		return result;
	}

	private void Destroy()
	{
		this.F();
	}

	public new virtual unsafe void F()
	{
		if (this.nativeReader != null)
		{
			LGSPCECN* reader = this.nativeReader;
			if (reader != null)
			{
				Module1.A(reader, 1u);
			}
			// Clearing the pointer makes G false, so later calls get the fallbacks and F does not
			// pass this pointer again.
			this.nativeReader = null;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public new virtual unsafe bool G()
	{
		bool result;
		if (this.nativeReader != null)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public new virtual int J(out float minimum, out float maximum)
	{
		int result;
		if (!this.G())
		{
			minimum = 0f;
			maximum = 0f;
			result = 0;
		}
		else
		{
			minimum = 0f;
			maximum = 1f;
			result = 1;
		}
		return result;
	}

	public new virtual unsafe int K()
	{
		int result;
		if (!this.G())
		{
			result = 0;
		}
		else
		{
			result = (int)Module1.bj(this.nativeReader);
		}
		return result;
	}

	public new virtual unsafe int L()
	{
		int result;
		if (!this.G())
		{
			result = 0;
		}
		else
		{
			result = (int)Module1.bi(this.nativeReader);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public new virtual bool M()
	{
		bool result;
		if (!this.G())
		{
			result = false;
		}
		else
		{
			result = false;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public new virtual bool N()
	{
		bool result;
		if (!this.G())
		{
			result = false;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public new virtual unsafe int O(int mode)
	{
		int result;
		if (!this.G())
		{
			result = 0;
		}
		else
		{
			// -1 puts the cursor before the first position, so the first P moves it to 0.
			this.currentIndex = -1;
			result = (int)Module1.bj(this.nativeReader);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public new virtual unsafe bool P()
	{
		bool result;
		if (!this.G())
		{
			result = false;
		}
		else if (this.currentIndex == (int)Module1.bi(this.nativeReader))
		{
			result = false;
		}
		else
		{
			// If Module1.bi gives 3, the calls after O return true at 0, 1 and 2, then false at 3,
			// and the cursor stays there.
			this.currentIndex++;
			if (this.currentIndex == (int)Module1.bi(this.nativeReader))
			{
				result = false;
			}
			else
			{
				result = true;
			}
		}
		return result;
	}

	public new virtual int Q()
	{
		int result;
		if (!this.G())
		{
			result = -1;
		}
		else
		{
			result = this.currentIndex;
		}
		return result;
	}

	protected new virtual void A([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// With a false flag nothing is released.
		if (disposing)
		{
			this.Destroy();
		}
	}

	public new void Dispose()
	{
		this.A(true);
		GC.SuppressFinalize(this);
	}
}
