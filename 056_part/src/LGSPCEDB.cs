/*
 * Declares a native-layout struct whose static A passes its target and source pointers on to
 * Module1.A.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB]
internal struct LGSPCEDB
{
	[SpecialName]
	public unsafe static void A(LGSPCEDB* target, LGSPCEDB* source)
	{
		Module1.A(target, source);
	}
}
