/*
 * Declares a COM-imported interface whose only member is a License string, marshaled as a BSTR in
 * both directions, with the getter and setter sharing dispatch ID 0x400.
 */
namespace IQOPENLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short) 0x1040), Guid("06a51a38-450d-4de3-874c-c609e4061e5c")]
    public interface IiQScanFitObjIf : IiQLicensedInterfaceIf
    {
        [DispId(0x400)]
        string License { [DispId(0x400), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x400), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
