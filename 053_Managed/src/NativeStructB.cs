/*
 * A struct with no declared fields whose only member forwards its source and target pointers to
 * Module1.A.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct NativeStructB
{
    [SpecialName]
    public unsafe static void A(NativeStructB* source, NativeStructB* target)
	{
		Module1.A(source, target);
	}
}
