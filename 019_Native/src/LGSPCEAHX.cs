/*
 * Opaque 60-byte native C++ class layout; no member reads its private int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 60)]
[NativeCppClass]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
internal struct LGSPCEAHX
{
	private int A;
}
