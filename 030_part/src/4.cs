/*
 * Wraps native routines behind small managed entry points: two pointer-copy helpers, a disposable
 * handle owner, rounding helpers with a rounding-mode getter and setter, and a generic
 * struct-to-byte-array helper. All of them pass their work to Module1 or to an A overload of
 * StructBuffer. The rest of the file declares fixed-size opaque value types, where the
 * StructLayout Size sets how many bytes each one occupies and only a single leading field is
 * named. FloatingPointControl keeps its RoundingMode enum apart from the two-bit pattern under
 * mask 768 and translates between them through switches, so the enum's numbers never reach Module1
 * directly.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SelviZa.Exceptions;
[assembly: AssemblyVersion("1.3.2.406")]
/// <summary>
/// Has no fields; its only member passes a target pointer and a source pointer to Module1.A, in
/// that order.
/// </summary>
internal struct NativeCopyable
{
	[SpecialName]
	public static unsafe void Copy(NativeCopyable* target, NativeCopyable* source)
	{
		Module1.A(target, source);
	}
}
public class NativeResource : System.IDisposable
{
	/// <summary>
	/// Holds the native handle; after Release runs it holds -1, which marks it as freed.
	/// </summary>
	private unsafe void* handle;

	/// <summary>
	/// Release skips the native call when the handle already holds -1, so calling Dispose twice
	/// frees the handle only once.
	/// </summary>
	private unsafe void Release()
	{
		if (handle == (void*)(-1L))
		{
			return;
		}
		// Order matters here: the real handle must reach Module1.C before the -1 marker overwrites
		// it.
		Module1.C(handle);
		handle = (void*)(-1L);
	}

	/// <summary>
	/// Releases only when disposing is true, so a call with false leaves the handle untouched; the
	/// MarshalAs attribute marshals the flag as a one-byte value.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Release();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		// Suppressing finalization after the release stops a finalizer declared by a subclass from
		// running on an object that is already disposed.
		GC.SuppressFinalize(this);
	}
}
public class NativeHelper
{
}
public class FloatingPointControl
{
	/// <summary>
	/// Passes the value straight to Module1.A without any validation on the managed side.
	/// </summary>
	public static double Round(double value)
	{
		double result = Module1.A(value);
		return result;
	}

	/// <summary>
	/// Passes digits to Module1.A without a range check, so whatever the native overload does with
	/// a negative or large count applies unchanged.
	/// </summary>
	public static double Round(double value, int digits)
	{
		double result = Module1.A(value, digits);
		return result;
	}

	public static RoundingMode GetRoundingMode()
	{
		RoundingMode result;
		// Masking with 768 keeps just two bits, so num can only be 0, 256, 512 or 768; for
		// example, a returned 0x0345 masks to 0x0300 (768), which maps to TowardZero.
		uint num = Module1.A(0u, 0u) & 768u;
		switch (num)
		{
		case 768u:
			result = RoundingMode.TowardZero;
			break;
		case 512u:
			result = RoundingMode.Up;
			break;
		case 256u:
			result = RoundingMode.Down;
			break;
		case 0u:
			result = RoundingMode.Nearest;
			break;
		// Because of the mask, none of the four possible values ever reaches this throw.
		default:
			throw new IllegalArgumentException();
		}
		return result;
	}

	/// <summary>
	/// Translates the enum into the same two-bit pattern that GetRoundingMode decodes; for example,
	/// Up (enum value 1) becomes 512, and an integer cast to RoundingMode outside the four names
	/// throws before any native call.
	/// </summary>
	public static void SetRoundingMode(RoundingMode mode)
	{
		uint num = 0u;
		switch (mode)
		{
		case RoundingMode.TowardZero:
			num = 768u;
			break;
		case RoundingMode.Up:
			num = 512u;
			break;
		case RoundingMode.Down:
			num = 256u;
			break;
		case RoundingMode.Nearest:
			num = 0u;
			break;
		default:
			throw new IllegalArgumentException();
		}
		// Passes 768, the same mask that GetRoundingMode applies, as the second argument alongside
		// the chosen bits.
		Module1.A(num, 768u);
	}

	/// <summary>
	/// These numbers (3 down to 0) do not match the bit patterns, so conversions must go through
	/// the two switches rather than a cast.
	/// </summary>
	public enum RoundingMode : int
	{
		Nearest = 3,
		Down = 2,
		Up = 1,
		TowardZero = 0,
	}
}
public class NativeOperations
{
}
public partial class StructBuffer<T> where T : struct
{
	/// <summary>
	/// Being private, it stops code outside StructBuffer from creating instances; the public
	/// members are static.
	/// </summary>
	private StructBuffer()
	{
	}

	public static int Copy(ref T value, byte[] buffer, int offset)
	{
		// Returns the int from the four-argument A overload, with 1 passed as the last argument.
		int result = A(ref value, buffer, offset, 1);
		return result;
	}

	public static T Read(byte[] buffer, int offset)
	{
		// Starts from default(T), with all fields zero, hands it by ref to the A overload that
		// takes the buffer first, and returns the struct as it stands after that call.
		T obj = default(T);
		A(buffer, offset, ref obj);
		T result = obj;
		return result;
	}
}
/// <summary>
/// Same shape as NativeCopyable: the target and source pointers go to Module1.A unchanged.
/// </summary>
internal struct NativeCopyableSecond
{
	[SpecialName]
	public static unsafe void Copy(NativeCopyableSecond* target, NativeCopyableSecond* source)
	{
		Module1.A(target, source);
	}
}
/// <summary>
/// Reserves 24 bytes but names only one 8-byte long, so the other 16 bytes have no managed field
/// and are reachable only as raw memory.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeVariant
{
	private long data;

	/// <summary>
	/// Has explicit layout and a size of 24 but no fields of its own; it only scopes the nested
	/// Layout types, and SecondUnion and ThirdUnion repeat the same shape.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 24)]
	internal struct FirstUnion
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		internal struct Layout
		{
			private long data;

			[StructLayout(LayoutKind.Explicit, Size = 16)]
			internal struct InnerUnion
			{
				[StructLayout(LayoutKind.Sequential, Size = 16)]
				internal struct InnerLayout
				{
					private long data;
				}
			}
		}
	}

	[StructLayout(LayoutKind.Explicit, Size = 24)]
	internal struct SecondUnion
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		internal struct Layout
		{
			private long data;

			[StructLayout(LayoutKind.Explicit, Size = 16)]
			internal struct InnerUnion
			{
				[StructLayout(LayoutKind.Sequential, Size = 16)]
				internal struct InnerLayout
				{
					private long data;
				}
			}
		}
	}

	[StructLayout(LayoutKind.Explicit, Size = 24)]
	internal struct ThirdUnion
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		internal struct Layout
		{
			private long data;

			[StructLayout(LayoutKind.Explicit, Size = 16)]
			internal struct InnerUnion
			{
				[StructLayout(LayoutKind.Sequential, Size = 16)]
				internal struct InnerLayout
				{
					private long data;
				}
			}
		}
	}
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeBlock8
{
	private int data;
}
/// <summary>
/// FirstPart, SecondPart and ThirdPart are declared inside but are not used as fields, so
/// NativeBlock72 still holds just one long plus padding up to 72 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
internal struct NativeBlock72
{
	private long data;

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct FirstPart
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct SecondPart
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	public struct ThirdPart
	{
		private long data;
	}
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeBlock8Second
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct NativeBlock56
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct NativeBlock4
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct NativeBlock40
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct NativeBlock20
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct NativeBlock20Second
{
	private int data;
}
/// <summary>
/// NativeBlock112Second has the same total size and the same nested parts.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 112)]
internal struct NativeBlock112
{
	private long data;

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	public struct FirstPart
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct SecondPart
	{
		private long data;
	}
}
/// <summary>
/// Size 41 is not a multiple of the field's 8 bytes; the byte count comes from the Size attribute,
/// not from the field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 41)]
internal struct NativeBlock41
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct NativeBlock64
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 120)]
internal struct NativeBlock120
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct NativeBlock36
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 104)]
internal struct NativeBlock104
{
	private long data;

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct FirstPart
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	public struct SecondPart
	{
		private long data;
	}
}
[StructLayout(LayoutKind.Sequential, Size = 168)]
internal struct NativeBlock168
{
	private long data;
}
/// <summary>
/// Uses the same 24-byte union scheme as NativeVariant, but without the 16-byte inner unions.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeCompactVariant
{
	private long data;

	[StructLayout(LayoutKind.Explicit, Size = 24)]
	internal struct FirstUnion
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		internal struct Layout
		{
			private long data;
		}
	}

	[StructLayout(LayoutKind.Explicit, Size = 24)]
	internal struct SecondUnion
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		internal struct Layout
		{
			private long data;
		}
	}

	[StructLayout(LayoutKind.Explicit, Size = 24)]
	internal struct ThirdUnion
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		internal struct Layout
		{
			private long data;
		}
	}
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct NativeBlock64Second
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeBlock8Third
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct NativeBlock64Third
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock24
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 96)]
internal struct NativeBlock96
{
	private long data;
}
/// <summary>
/// The single field here is a double, but the 192-byte size still comes from the attribute, as in
/// the other blocks.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 192)]
internal struct NativeBlock192
{
	private double data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock16
{
	private long data;
}
/// <summary>
/// The nested Union is an explicit 4-byte layout wrapping a 4-byte Layout, and NativeBlock64Fourth
/// declares no field of that type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct NativeBlock64Fourth
{
	private long data;

	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct Union
	{
		[StructLayout(LayoutKind.Sequential, Size = 4)]
		public struct Layout
		{
			private int data;
		}
	}
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct NativeBlock56Second
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 112)]
internal struct NativeBlock112Second
{
	private long data;

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	public struct FirstPart
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct SecondPart
	{
		private long data;
	}
}
[StructLayout(LayoutKind.Sequential, Size = 60)]
internal struct NativeBlock60
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock24Second
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 112)]
internal struct NativeBlock112Third
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct NativeBlock36Second
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 96)]
internal struct NativeBlock96Second
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 120)]
internal struct NativeBlock120Second
{
	private long data;
}
/// <summary>
/// Like NativeBlock35 and NativeBlock38, this 39-byte size is not a multiple of 8, which only the
/// Size attribute allows for a struct holding a long.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 39)]
internal struct NativeBlock39
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock24Third
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct NativeBlock48
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock24Fourth
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeBlock8Fourth
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock24Fifth
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock16Second
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 88)]
internal struct NativeBlock88
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock16Third
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct NativeBlock40Second
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 35)]
internal struct NativeBlock35
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 112)]
internal struct NativeBlock112Fourth
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct NativeBlock64Fifth
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock16Fourth
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct NativeBlock28
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct NativeBlock28Second
{
	private int data;
}
/// <summary>
/// The 38 bytes are set by the attribute, and everything past the first 8 is unnamed padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 38)]
internal struct NativeBlock38
{
	private long data;
}
