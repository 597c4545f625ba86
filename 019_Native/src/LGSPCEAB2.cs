/*
 * Opaque 41-byte native C++ class layout marked UnsafeValueType; no member reads its long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 41)]
[NativeCppClass]
[MiscellaneousBits(65)]
[UnsafeValueType]
[DebugInfoInPDB]
internal struct LGSPCEAB2
{
	private long A;
}
