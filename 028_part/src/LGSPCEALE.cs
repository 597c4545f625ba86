/*
 * Gives a 1424-byte native layout that the managed code handles only through pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 1424)]
[NativeCppClass]
[UnsafeValueType]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct LGSPCEALE
{
	private long storage;
}
