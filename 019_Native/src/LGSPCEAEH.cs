/*
 * Opaque 380-byte native C++ class layout marked UnsafeValueType; no member reads its int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 380)]
[NativeCppClass]
[MiscellaneousBits(65)]
[UnsafeValueType]
[DebugInfoInPDB]
internal struct LGSPCEAEH
{
	private int A;
}
