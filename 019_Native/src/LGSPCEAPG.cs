/*
 * Opaque 24-byte native C++ class layout; no member reads its private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
internal struct LGSPCEAPG
{
	/// <summary>
	/// Explicit 24-byte nested layout wrapping a sequential 24-byte Inner; neither adds fields to
	/// the outer struct.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 24)]
	[NativeCppClass]
	[MiscellaneousBits(66)]
	[DebugInfoInPDB]
	internal struct A
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		[NativeCppClass]
		[MiscellaneousBits(65)]
		[DebugInfoInPDB]
		internal struct Inner
		{
			private long storage;

			/// <summary>
			/// Explicit 16-byte layout nested in Inner, wrapping a sequential 16-byte Part; storage
			/// is Inner's only field.
			/// </summary>
			[StructLayout(LayoutKind.Explicit, Size = 16)]
			[NativeCppClass]
			[MiscellaneousBits(66)]
			[DebugInfoInPDB]
			internal struct A
			{
				[StructLayout(LayoutKind.Sequential, Size = 16)]
				[NativeCppClass]
				[MiscellaneousBits(65)]
				[DebugInfoInPDB]
				internal struct Part
				{
					private long A;
				}
			}
		}
	}

	private long storage;
}
