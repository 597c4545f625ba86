/*
 * Opaque 40-byte native C++ class layout marked UnsafeValueType; no member reads its storage
 * field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[MiscellaneousBits(64)]
[UnsafeValueType]
[DebugInfoInPDB]
internal struct LGSPCEAHZ
{
	private long storage;
}
