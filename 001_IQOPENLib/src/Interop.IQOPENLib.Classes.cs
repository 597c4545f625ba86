namespace IQOPENLib
{
    /// <summary>
    /// The GUID is the CLSID the runtime activates when this class is created with new. ComImport
    /// marks the type as the definition of an existing COM class, so none of its members carries a
    /// managed body.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("147F512A-AC1E-472E-B04F-501963FF04F5")]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IQOPENLib._IiQScanObjIfEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(6)))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class iQScanObjIfClass : IiQLicensedInterfaceIf, iQScanObjIf, _IiQScanObjIfEvents_Event, IiQScanObjIf
    {
        /// <summary>
        /// Implemented explicitly, so License can be read or set only through a reference typed as
        /// IiQScanObjIf, not through a variable typed as iQScanObjIfClass.
        /// </summary>
        extern string IiQScanObjIf.License
        {
            // The getter's BSTR result is converted to a managed string, and a null BSTR arrives
            // as null.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The value only travels inward and is marshaled as a BSTR, so a null string reaches
            // the native side as a null BSTR.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Pair this with getNumCols to find the row and col ranges when iterating the row/col
        /// arguments that the point getters and getColRow use.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getNumRows();
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getNumCols();
        /// <summary>
        /// Fills x, y and z through out parameters. The int return is a separate value, and
        /// globalTrafo is the only input the native side receives.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getPosition(out double x, out double y, out double z, [global::System.Runtime.InteropServices.InAttribute()] bool globalTrafo);
        /// <summary>
        /// Takes the same globalTrafo flag as getPosition, but fills a fourth output, angle, after
        /// the x, y, z triple.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getOrientation(out double x, out double y, out double z, out double angle, [global::System.Runtime.InteropServices.InAttribute()] bool globalTrafo);
        /// <summary>
        /// Shares the row/col inputs and the refl output with getScanPointPolar, but yields x, y, z
        /// instead of phi, theta, dist. Unlike getPosition it takes no globalTrafo flag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getScanPointCartGlobal([global::System.Runtime.InteropServices.InAttribute()] int row, [global::System.Runtime.InteropServices.InAttribute()] int col, out double x, out double y, out double z, out int refl);
        /// <summary>
        /// The timestamp is split into seven separate ints, ordered from year down to milliseconds.
        /// Callers must assemble a date value themselves.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getDate(out int scanYear, out int scanMonth, out int scanDay, out int scanHour, out int scanMin, out int scanSec, out int scanMSec);
        /// <summary>
        /// The four string outputs come back as BSTRs converted to managed strings, and hwRange is
        /// a plain double. The order matches setHardwareInfo's parameters, so values read here can
        /// be passed straight back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getHardwareInfo([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string hwID, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string hwType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string hwSerial, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string hwInfo, out double hwRange);
        /// <summary>
        /// Parameterless, like getLoadState, load and unload. Each of them reports only through its
        /// int result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getException();
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getLoadState();
        /// <summary>
        /// Takes no arguments. Any effect is visible to managed code only through this return value
        /// and later calls on the same object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int load();
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int unload();
        /// <summary>
        /// The angles and distance come back in the order phi, theta, dist, with refl last,
        /// matching the position of refl in getScanPointCartGlobal.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getScanPointPolar([global::System.Runtime.InteropServices.InAttribute()] int row, [global::System.Runtime.InteropServices.InAttribute()] int col, out double phi, out double theta, out double dist, out int refl);
        /// <summary>
        /// Takes no inputs, so whatever placement it performs relies on state already held by the
        /// native object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int placeScan();
        /// <summary>
        /// The parameter order mirrors getHardwareInfo. Each string is marshaled inward as a BSTR,
        /// so a null argument reaches the native side as a null BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int setHardwareInfo([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string hwID, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string hwType, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string hwSerial, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string hwInfo, [global::System.Runtime.InteropServices.InAttribute()] double hwRange);
        /// <summary>
        /// UnmanagedType.Interface makes the runtime wrap the returned native pointer in a runtime
        /// callable wrapper typed to the declared interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IFAROScanAnglesIf getAnglesIf();
        /// <summary>
        /// The name arrives as a BSTR converted to a managed string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getCalibFileName([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string fileName);
        /// <summary>
        /// Eleven positional doubles share one type, so the compiler cannot catch swapped
        /// arguments. Callers must match this exact order.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getCalibInfo(out double distOffset, out double distFactor, out double mirrorAdjustment, out double mirrorAxisAdjustment, out double horLaserAdjustment, out double vertLaserAdjustment, out double addtlAmplOffset, out double addtlAmplFactor, out double distCalibAngle, out double distCalibLength, out double triggerOffset);
        /// <summary>
        /// The outputs are col then row, the reverse of the row, col order that getScanPointPolar,
        /// getScanPointCartGlobal and addPoint take as inputs. Swapping them silently indexes the
        /// wrong cell.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getColRow(out int col, out int row, [global::System.Runtime.InteropServices.InAttribute()] double x, [global::System.Runtime.InteropServices.InAttribute()] double y, [global::System.Runtime.InteropServices.InAttribute()] double z);
    }
    /// <summary>
    /// Follows the same pattern as the scan class, with its own CLSID and event source interface.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("4E4D0926-8CF7-4ECA-8198-0417D8B6CDE9")]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IQOPENLib._IiQSelectionBorderIfEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(6)))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class iQSelectionBorderIfClass : IiQLicensedInterfaceIf, iQSelectionBorderIf, _IiQSelectionBorderIfEvents_Event, IiQSelectionBorderIf
    {
        /// <summary>
        /// Reachable only through an IiQSelectionBorderIf reference, because the implementation is
        /// explicit.
        /// </summary>
        extern string IiQSelectionBorderIf.License
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Takes row before col, matching the point getters. The void return gives the caller no
        /// status value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void addPoint([global::System.Runtime.InteropServices.InAttribute()] int row, [global::System.Runtime.InteropServices.InAttribute()] int col);
        /// <summary>
        /// Has no arguments and no result. Any cells added earlier through addPoint are handled
        /// entirely on the native side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clearPoints();
        /// <summary>
        /// Like addPoint and clearPoints, it returns nothing, so the managed caller receives no
        /// status value from it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void apply();
    }
    /// <summary>
    /// Third class in the same pattern, with its own CLSID and event source interface.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("22110BDA-EAD0-4412-BD7B-E98426658B2B")]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IQOPENLib._IiQSphereObjIfEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(6)))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class iQSphereObjIfClass : IiQLicensedInterfaceIf, iQSphereObjIf, _IiQSphereObjIfEvents_Event, IiQSphereObjIf
    {
        /// <summary>
        /// Reachable only through an IiQSphereObjIf reference, because the implementation is
        /// explicit.
        /// </summary>
        extern string IiQSphereObjIf.License
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Has the same signature as the scan class's getPosition, but is declared separately
        /// because each COM class exposes its own member.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int getPosition(out double x, out double y, out double z, [global::System.Runtime.InteropServices.InAttribute()] bool globalTrafo);
    }
}
