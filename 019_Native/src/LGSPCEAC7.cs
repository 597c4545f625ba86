/*
 * Opaque 70-byte native C++ class layout marked UnsafeValueType; no member reads its long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 70)]
[NativeCppClass]
[MiscellaneousBits(65)]
[UnsafeValueType]
[DebugInfoInPDB]
internal struct LGSPCEAC7
{
	private long A;
}
