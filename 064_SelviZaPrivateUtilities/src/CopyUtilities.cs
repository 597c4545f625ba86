using System;
using System.Runtime.InteropServices;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Binary copies between byte arrays and blittable structures (their memory layout).
	/// </summary>
	/// <typeparam name="T">A blittable structure, e.g. a short or a Point3D of three doubles.</typeparam>
	public static class CopyUtilities<T> where T : struct
	{
		private static readonly int _Size = Marshal.SizeOf(typeof(T));

		/// <summary>The size of one structure in bytes.</summary>
		public static int Sizeof()
		{
			return _Size;
		}

		/// <summary>
		/// Copies <paramref name="count"/> structures from the bytes at <paramref name="srcByteIndex"/>
		/// into <paramref name="dst"/> from <paramref name="dstIndex"/> on.
		/// </summary>
		public static void CopyTo(byte[] src, int srcByteIndex, T[] dst, int dstIndex, int count)
		{
			GCHandle handle = GCHandle.Alloc(dst, GCHandleType.Pinned);
			try
			{
				Marshal.Copy(src, srcByteIndex, handle.AddrOfPinnedObject() + dstIndex * _Size, count * _Size);
			}
			finally
			{
				handle.Free();
			}
		}

		/// <summary>
		/// Copies <paramref name="count"/> structures from <paramref name="srcIndex"/> on into the
		/// bytes at <paramref name="dstByteIndex"/>.
		/// </summary>
		public static void CopyFrom(T[] src, int srcIndex, byte[] dst, int dstByteIndex, int count)
		{
			GCHandle handle = GCHandle.Alloc(src, GCHandleType.Pinned);
			try
			{
				Marshal.Copy(handle.AddrOfPinnedObject() + srcIndex * _Size, dst, dstByteIndex, count * _Size);
			}
			finally
			{
				handle.Free();
			}
		}

		/// <summary>
		/// Copies one structure into the bytes at <paramref name="dstByteIndex"/>.
		/// </summary>
		public static void CopyFrom(ref T value, byte[] dst, int dstByteIndex)
		{
			if (dstByteIndex + _Size > dst.Length)
			{
				throw new ArgumentOutOfRangeException("dstByteIndex");
			}
			GCHandle handle = GCHandle.Alloc(dst, GCHandleType.Pinned);
			try
			{
				Marshal.StructureToPtr(value, handle.AddrOfPinnedObject() + dstByteIndex, false);
			}
			finally
			{
				handle.Free();
			}
		}
	}
}
