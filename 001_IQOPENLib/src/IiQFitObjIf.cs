/*
 * Declares a COM dual interface for a fit object: isScanFitObj reports whether it is a scan fit
 * object, and getScanFitObjSpecificIf returns an IiQScanFitObjIf pointer marshalled as an
 * interface.
 */
namespace IQOPENLib
{
    using System;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [TypeLibType(((TypeLibTypeFlags)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
    [Guid("5D9394D0-B09B-4E56-8889-CC193D7F105C")]
    public interface IiQFitObjIf : IiQLicensedInterfaceIf
    {
        
        /// <summary>
        /// Redeclared with new and the same DispId 1024, so the inherited License string, passed as
        /// a BSTR, appears in this interface's own layout.
        /// </summary>
        [DispId(1024)]
        new string License
        {
            [DispId(1024)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1024)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        ///isScanFitObj() -> (boolean_isscanobj)
        /// </summary>
        [DispId(1)]
        bool isScanFitObj();
        
        /// <summary>
        ///getScanFitObjSpecificIf() -> (IiQScanFitObjIf_this)
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IiQScanFitObjIf getScanFitObjSpecificIf();
    }
}
