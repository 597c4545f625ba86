/*
 * Declares a COM-imported interface with a License string and one getPosition call. That call
 * returns x, y and z through out doubles plus an int result, with the same signature shape as
 * IiQScanObjIf.getPosition.
 */
namespace IQOPENLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4537a337-23f9-47be-bd00-0a3de6227027"), TypeLibType((short) 0x1040)]
    public interface IiQSphereObjIf : IiQLicensedInterfaceIf
    {
        [DispId(0x400)]
        string License { [DispId(0x400), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x400)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getPosition(out double x, out double y, out double z, [In] bool globalTrafo);
    }
}
