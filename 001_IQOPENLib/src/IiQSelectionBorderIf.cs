/*
 * Declares a COM-imported interface that collects grid points by row and column, clears them and
 * applies them. Its three methods all return void, so a caller gets no status back from any of
 * them.
 */
namespace IQOPENLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short) 0x1040), Guid("71d0219d-d4fd-4f12-b934-834bdda85d42")]
    public interface IiQSelectionBorderIf : IiQLicensedInterfaceIf
    {
        [DispId(0x400)]
        string License { [DispId(0x400), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x400), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Each call passes one point as an integer row and col pair.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void addPoint([In] int row, [In] int col);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void clearPoints();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void apply();
    }

}
