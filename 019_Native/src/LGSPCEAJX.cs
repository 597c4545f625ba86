/*
 * Opaque 24-byte layout; LGSPCEACD holds its caller-supplied source pointer as this type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
internal struct LGSPCEAJX
{
	private long A;
}
