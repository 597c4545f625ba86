/*
 * Declares managed views of COM interfaces from a type library so .NET code can call a native
 * library through runtime-callable wrappers. Each interface is marked ComImport with a fixed GUID,
 * and every member is an InternalCall stub that the runtime routes to the COM object, so there are
 * no managed bodies to change. IiQLibIf is the entry point, and its methods return the other
 * interfaces, such as IiQObjectIf for nodes in an object tree and IiQLicenseManagerIf, which in
 * turn returns IiQLicenseIf. All four interfaces derive from IiQLicensedInterfaceIf and repeat its
 * License property as their first member. COM vtable slots follow declaration order, so members
 * must not be reordered, inserted or removed.
 */
namespace IQOPENLib
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The value 4160 is TypeLibTypeFlags FDual plus FDispatchable (0x1000 | 0x40), so the
    /// interface can be called through its vtable or late-bound through IDispatch. Casting a
    /// wrapper to this interface makes the runtime query the COM object for the GUID above, and the
    /// cast throws InvalidCastException if the object does not support it.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("04C30767-2E10-4231-802B-F9DF2D5F8C5B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IiQLibIf : IiQLicensedInterfaceIf
    {
        /// <summary>
        /// This restates the base interface's License property so that it takes the first vtable
        /// slot after the IDispatch methods. The DispId 1024 on the property and on both accessors
        /// keeps late-bound calls on the same ID, and every interface in this namespace uses that
        /// same ID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1024)]
        string License
        {
            // The native getter returns a BSTR, and the marshaler turns it into a managed string
            // and frees the BSTR, so the caller never owns native memory.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The value is marshaled in only, as a BSTR that the marshaler allocates for the call
            // and frees afterwards. A null string crosses as a null BSTR.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// None of these members sets PreserveSig, so each native method returns an HRESULT. A
        /// failing HRESULT throws a COMException, and the int seen here is the method's out-retval
        /// value. The file name crosses in only, as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// This call passes no arguments across the boundary, so what it does depends only on state
        /// held inside the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int save();
        
        /// <summary>
        /// The file name is marshaled in only, as a BSTR, and the int result is the retval and not
        /// the HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int saveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// The id crosses in as a BSTR, and content comes back as a BSTR converted to a managed
        /// string. If the HRESULT signals failure the call throws, so content is only useful after
        /// a normal return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int getAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string id, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string content);
        
        /// <summary>
        /// Both strings are marshaled in only, and nothing comes back except the int retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int setAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string content);
        
        /// <summary>
        /// The count arrives as the int retval. The other scan calls in this interface take an int
        /// scan index of the same type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        int getNumScans();
        
        /// <summary>
        /// The scan index is an in-only int. What the returned int means is decided on the native
        /// side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        int getScanLoadState([System.Runtime.InteropServices.InAttribute()] int scan);
        
        /// <summary>
        /// This takes the same in-only scan index as getScanLoadState and unloadScan, so all three
        /// address a scan the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int loadScan([System.Runtime.InteropServices.InAttribute()] int scan);
        
        /// <summary>
        /// This mirrors loadScan with the same parameter shape, and the int retval is its only
        /// result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        int unloadScan([System.Runtime.InteropServices.InAttribute()] int scan);
        
        /// <summary>
        /// The row count is returned per scan, and getScanPoint and the batch readers take row
        /// indices in the same int form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        int getScanNumRows([System.Runtime.InteropServices.InAttribute()] int scan);
        
        /// <summary>
        /// This is the column count for a scan. Together with getScanNumRows it gives the grid size
        /// that row and col address.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int getScanNumCols([System.Runtime.InteropServices.InAttribute()] int scan);
        
        /// <summary>
        /// This reads one grid cell per call, with three doubles and an int marshaled back as out
        /// values. Reading a full 1000 by 2000 grid this way takes 2,000,000 COM calls, while the
        /// batch readers below cover numRows cells per call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        int getScanPoint([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, out double x, out double y, out double z, out int refl);
        
        /// <summary>
        /// This returns three doubles through out parameters and nothing else except the int
        /// retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        int getScanPosition([System.Runtime.InteropServices.InAttribute()] int scan, out double x, out double y, out double z);
        
        /// <summary>
        /// This returns four doubles (x, y, z and angle) through out parameters. Their meaning is
        /// fixed by the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        int getScanOrientation([System.Runtime.InteropServices.InAttribute()] int scan, out double x, out double y, out double z, out double angle);
        
        /// <summary>
        /// This takes only a scan index and returns the int retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        int getCalibVersion([System.Runtime.InteropServices.InAttribute()] int scan);
        
        /// <summary>
        /// This takes the scan index and n, both in-only ints, and returns only the int retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        int setCalibVersion([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] int n);
        
        /// <summary>
        /// The result comes back as a COM interface pointer wrapped in a runtime-callable wrapper.
        /// A null pointer from the native side becomes null here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQObjectIf getRootObject();
        
        /// <summary>
        /// This has the same return marshaling as getRootObject but is selected by scanNb, an
        /// in-only int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQObjectIf getScanObject([System.Runtime.InteropServices.InAttribute()] int scanNb);
        
        /// <summary>
        /// All three paths and names cross in only, as BSTRs. The int retval is the only result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        int extractStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileIn, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string stream, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileOut);
        
        /// <summary>
        /// The row, col and numRows arguments select a run of cells, but pos and reflections are
        /// declared as single scalars, so only one double and one int come back per call. The
        /// DispId 38 variant declares System.Array outs instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        int getXYZScanPoints([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, [System.Runtime.InteropServices.InAttribute()] int numRows, out double pos, out int reflections);
        
        /// <summary>
        /// This has the same parameter shape as getXYZScanPoints, with scalar outs, and a separate
        /// DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        int getPolarScanPoints([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, [System.Runtime.InteropServices.InAttribute()] int numRows, out double pos, out int reflections);
        
        /// <summary>
        /// The three strings are passed in only, as BSTRs, and the call reports back only through
        /// the int retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        int setStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sfile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string stream, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newPart);
        
        /// <summary>
        /// The version text is returned as a BSTR that the marshaler converts and frees.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getLibVersion();
        
        /// <summary>
        /// This returns a BSTR like getLibVersion, on its own DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getSocketVersion();
        
        /// <summary>
        /// The void return means the native method has no retval, so a failing HRESULT can only
        /// show up as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        void setMinimizeMemoryDemand([System.Runtime.InteropServices.InAttribute()] int flag);
        
        /// <summary>
        /// This passes the product string and a major version in. The returned interface is wrapped
        /// as an IiQLicenseManagerIf, or is null if the native side returns no pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQLicenseManagerIf getLicenseManager([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string product, [System.Runtime.InteropServices.InAttribute()] int versMajor);
        
        /// <summary>
        /// The id crosses in as a BSTR, and the result is an interface wrapper that may be null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQAttributeIf getAttributeIf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string id);
        
        /// <summary>
        /// This takes an int index and returns one BSTR message per call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getExceptionMsg([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// The count is the int retval, and it takes no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        int getNumberExceptions();
        
        /// <summary>
        /// This looks up an object by a string id and returns an IiQObjectIf wrapper or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQObjectIf getObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string id);
        
        /// <summary>
        /// This takes no arguments and returns an interface wrapper or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQSelectionBorderIf getSelectionBorderIf();
        
        /// <summary>
        /// The type name crosses in as a BSTR, and the new object comes back as an IiQObjectIf
        /// wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQObjectIf createObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string objType);
        
        /// <summary>
        /// The outs are declared as System.Array, which COM interop marshals as SAFEARRAYs. That
        /// lets a whole block of values come back in one call, and the element type is fixed by
        /// what the native side fills in, so callers must cast the elements after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        int getXYZScanPoints2([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, [System.Runtime.InteropServices.InAttribute()] int numRows, out System.Array pos, out System.Array reflections);
        
        /// <summary>
        /// This has the same array-returning shape as getXYZScanPoints2 on its own DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        int getPolarScanPoints2([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, [System.Runtime.InteropServices.InAttribute()] int numRows, out System.Array pos, out System.Array reflections);
        
        /// <summary>
        /// This takes a scan number and returns an interface wrapper, or null if the native side
        /// gives no pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFAROScanAnglesIf getScanAnglesIf([System.Runtime.InteropServices.InAttribute()] int scanNb);
        
        /// <summary>
        /// The flag is an int rather than a bool, so any int value is passed through unchanged. The
        /// void return leaves only exceptions to report failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        void setFirstLoadFilter([System.Runtime.InteropServices.InAttribute()] int flag);
        
        /// <summary>
        /// This takes no arguments and returns only the int retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        int clearExceptions();
        
        /// <summary>
        /// The path crosses in as a BSTR and log_level as an int. Both are passed through without
        /// checks on this side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        int enableLogFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, [System.Runtime.InteropServices.InAttribute()] int log_level);
        
        /// <summary>
        /// This takes no arguments and is paired by name with enableLogFile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        int disableLogFile();
        
        /// <summary>
        /// This takes a scan index and returns the int retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        int getNumAutomationMessages([System.Runtime.InteropServices.InAttribute()] int scan);
        
        /// <summary>
        /// This reads one message by index into four out values. atime is a 64-bit unsigned ulong,
        /// and canId, dataHigh and dataLow are 32-bit unsigned uints, so the values keep their full
        /// native width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        int getAutomationMessage([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] int messageNr, out ulong atime, out uint canId, out uint dataHigh, out uint dataLow);
        
        /// <summary>
        /// This takes the 64-bit unsigned atime in, in the same unit used by getAutomationMessage,
        /// and returns the int retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        int getPreviousAutomationMessage([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] ulong atime);
        
        /// <summary>
        /// This has the same signature as getPreviousAutomationMessage on its own DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        int getNextAutomationMessage([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] ulong atime);
        
        /// <summary>
        /// This takes a scan index and returns the int retval, as the message count call does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        int getNumAutomationTriggers([System.Runtime.InteropServices.InAttribute()] int scan);
        
        /// <summary>
        /// This reads one 64-bit unsigned time through an out parameter for the given trigger
        /// index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        int getAutomationTriggerTime([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] int triggerNr, out ulong atime);
        
        /// <summary>
        /// This takes a scan and a 64-bit time in, and returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        int getPreviousAutomationTrigger([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] ulong atime);
        
        /// <summary>
        /// This has the same shape as getPreviousAutomationTrigger on its own DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        int getNextAutomationTrigger([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] ulong atime);
        
        /// <summary>
        /// This maps a 64-bit time to a grid cell, returned as row and col outs, the same indices
        /// getScanPoint takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        int getNearestScanPointFromAutomationTime([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] ulong atime, out int row, out int col);
        
        /// <summary>
        /// This is the reverse of getNearestScanPointFromAutomationTime: a row and col go in and a
        /// 64-bit time comes out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        int getAutomationTimeOfScanPoint([System.Runtime.InteropServices.InAttribute()] int scan, [System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, out ulong atime);
    }
    
    /// <summary>
    /// This declares only the restated License property on top of its base. Wrappers of this type
    /// come from IiQLicenseManagerIf.getLicense.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("92649CB6-CE01-400B-B639-76A299495BDE")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IiQLicenseIf : IiQLicensedInterfaceIf
    {
        /// <summary>
        /// This is the same License restatement as in IiQLibIf and keeps DispId 1024 and the first
        /// vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1024)]
        string License
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
    
    /// <summary>
    /// The attributes are listed in a different order than on the other interfaces, which changes
    /// nothing, because attribute order carries no meaning.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("67AB7319-400F-4636-91BD-68C5280EF306")]
    public interface IiQLicenseManagerIf : IiQLicensedInterfaceIf
    {
        /// <summary>
        /// This restates License in the first slot, as the other interfaces here do.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1024)]
        string License
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// product, versMajor and secLevel go in, and info comes back as an out int next to the int
        /// retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int check([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string product, [System.Runtime.InteropServices.InAttribute()] int versMajor, [System.Runtime.InteropServices.InAttribute()] int secLevel, out int info);
        
        /// <summary>
        /// This returns the count as the int retval and takes no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int getNumLicenses();
        
        /// <summary>
        /// This takes a license number and returns an IiQLicenseIf wrapper or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQLicenseIf getLicense([System.Runtime.InteropServices.InAttribute()] int licNo);
        
        /// <summary>
        /// The license string crosses in as a BSTR, and the int retval is the only result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int addLicense([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string licStr);
        
        /// <summary>
        /// This takes the same licNo form as getLicense.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int deleteLicense([System.Runtime.InteropServices.InAttribute()] int licNo);
        
        /// <summary>
        /// This takes no arguments and returns the int retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        int checkTrust();
        
        /// <summary>
        /// The text comes back as a BSTR that the marshaler converts and frees.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getTrustInfo();
        
        /// <summary>
        /// The string crosses in as a BSTR, and nothing but the int retval returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int resetTrust([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string trustStr);
    }
    
    /// <summary>
    /// This is a node in an object tree: getChild, getParent and createChild move through it, and
    /// the specific-interface getters return typed views of the same node.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3B6A0DD9-002E-4034-8DE7-479CD1F188A5")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IiQObjectIf : IiQLicensedInterfaceIf
    {
        /// <summary>
        /// This restates License first, so the vtable matches the native layout.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1024)]
        string License
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The name comes back as a BSTR, and setName writes it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getName();
        
        /// <summary>
        /// This returns the child count used with getChild.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int getNumChildren();
        
        /// <summary>
        /// This takes a child number and returns an IiQObjectIf wrapper or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQObjectIf getChild([System.Runtime.InteropServices.InAttribute()] int childNb);
        
        /// <summary>
        /// This returns a wrapper for the parent, which may be null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQObjectIf getParent();
        
        /// <summary>
        /// This returns the count as the int retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int getNumAttributes();
        
        /// <summary>
        /// This returns an IiQScanObjIf wrapper or null, and isScanObj can be checked first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQScanObjIf getScanObjSpecificIf();
        
        /// <summary>
        /// In COM interop a bool return is marshaled as VARIANT_BOOL by default, so the native true
        /// value arrives as true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        bool isScanObj();
        
        /// <summary>
        /// This returns a bool marshaled like isScanObj's, and pairs with getFitObjSpecificIf.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        bool isFitObj();
        
        /// <summary>
        /// This returns an IiQFitObjIf wrapper or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQFitObjIf getFitObjSpecificIf();
        
        /// <summary>
        /// This returns an IiQObjectIf wrapper, and hasActiveFitObjIf reports whether one is
        /// present.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQObjectIf getActiveFitObjIf();
        
        /// <summary>
        /// This has the same marshaling as IiQLibIf.getAttribute, but on this node and with its own
        /// DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int getAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string id, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string content);
        
        /// <summary>
        /// Both strings cross in as BSTRs, and only the int retval returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        int setAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string content);
        
        /// <summary>
        /// This returns a bool marshaled as VARIANT_BOOL, and it is queried before
        /// getActiveFitObjIf.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool hasActiveFitObjIf();
        
        /// <summary>
        /// The new name crosses in as a BSTR, and getName reads it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        int setName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string objName);
        
        /// <summary>
        /// This returns an IiQSphereObjIf wrapper or null, and isSphereObj can be checked first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQSphereObjIf getSphereObjSpecificIf();
        
        /// <summary>
        /// This returns a bool with the same marshaling as isScanObj and isFitObj.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        bool isSphereObj();
        
        /// <summary>
        /// Both strings go in as BSTRs, and the new child returns as an out interface wrapper
        /// alongside the int retval. If the HRESULT fails, the call throws before childObject holds
        /// a value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        int createChild([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string objType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string objName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IiQObjectIf childObject);
        
        /// <summary>
        /// This has the same shape as IiQLibIf.getAttributeIf but applies to this node.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IiQAttributeIf getAttributeIf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string id);
        
        /// <summary>
        /// obj is passed as an interface pointer. A wrapper from this library passes its native
        /// pointer, while a managed implementation would be exposed to the native side through a
        /// COM-callable wrapper. compareMode and compareCategories are passed through as ints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        int compareAttributes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IiQObjectIf obj, [System.Runtime.InteropServices.InAttribute()] int compareMode, [System.Runtime.InteropServices.InAttribute()] int compareCategories);
        
        /// <summary>
        /// The class name crosses in as a BSTR, and the bool result is marshaled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        bool isKindOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClassName);
    }
}
