/*
 * A struct with no declared fields whose only member forwards its source and target pointers to
 * Module1.A.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct NativeStructA
{
    [SpecialName]
    public unsafe static void A(NativeStructA* source, NativeStructA* target)
	{
		Module1.A(source, target);
	}
}
