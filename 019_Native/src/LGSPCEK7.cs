/*
 * Native C++ class type whose one static member forwards target and other to Module1.A.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
internal struct LGSPCEK7
{
	[SpecialName]
	public unsafe static void A(LGSPCEK7* target, LGSPCEK7* other)
	{
		Module1.A(target, other);
	}
}
