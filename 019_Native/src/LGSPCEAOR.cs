/*
 * Opaque 168-byte native C++ class layout marked UnsafeValueType; no member reads its long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 168)]
[NativeCppClass]
[MiscellaneousBits(64)]
[UnsafeValueType]
[DebugInfoInPDB]
internal struct LGSPCEAOR
{
	private long A;
}
