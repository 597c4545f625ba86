/*
 * Opaque 66-byte native C++ class layout marked UnsafeValueType; no member reads its long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 66)]
[NativeCppClass]
[MiscellaneousBits(65)]
[UnsafeValueType]
[DebugInfoInPDB]
internal struct LGSPCEAC9
{
	private long A;
}
