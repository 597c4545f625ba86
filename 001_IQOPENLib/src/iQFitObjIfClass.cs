/*
 * Binds a creatable COM class that the type library marks as licensed, with members the runtime
 * implements. It exposes a License string reachable only through IiQFitObjIf, an isScanFitObj
 * bool, and a getter returning an IiQScanFitObjIf interface pointer.
 */
namespace IQOPENLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("92d646e3-5681-48da-a5f3-40397541eee9"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("IQOPENLib._IiQFitObjIfEvents\0\0")]
    public class iQFitObjIfClass : IiQLicensedInterfaceIf, iQFitObjIf, _IiQFitObjIfEvents_Event, IiQFitObjIf
    {
        extern string IQOPENLib.IiQFitObjIf.License { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual bool isScanFitObj();

        /// <summary>
        /// This returns the object as the scan-fit interface declared in IiQScanFitObjIf.
        /// isScanFitObj sits beside it as a bool check that a caller can make first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual IiQScanFitObjIf getScanFitObjSpecificIf();
    }
}
