/*
 * Opaque 64-byte native C++ class layout; no member reads its private long.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
internal struct LGSPCEAM
{
	/// <summary>
	/// Explicit 4-byte nested layout wrapping a sequential 4-byte Inner; neither adds fields to the
	/// outer struct.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	[NativeCppClass]
	[MiscellaneousBits(66)]
	[DebugInfoInPDB]
	[CLSCompliant(false)]
	public struct A
	{
		[StructLayout(LayoutKind.Sequential, Size = 4)]
		[NativeCppClass]
		[MiscellaneousBits(65)]
		[DebugInfoInPDB]
		[CLSCompliant(false)]
		public struct Inner
		{
			private int A;
		}
	}

	private long storage;
}
