/*
 * Opaque 20-byte layout; LGSPCEACD sizes its native block at 20 bytes per entry.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
internal struct LGSPCEABA
{
	private int A;
}
