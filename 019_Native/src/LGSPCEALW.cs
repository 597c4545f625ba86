/*
 * Native C++ class type whose one static member forwards target and other to Module1.A.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct LGSPCEALW
{
	[SpecialName]
	public unsafe static void A(LGSPCEALW* target, LGSPCEALW* other)
	{
		Module1.A(target, other);
	}
}
