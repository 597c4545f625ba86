/*
 * Declares a COM-imported interface to a scan object. Through it, callers read the scan's grid
 * size, fetch single points in polar or global Cartesian form, and read pose, date, hardware and
 * calibration data; they can also trigger load, unload and placement. The runtime implements every
 * method through COM, so each call crosses into the native object. Every method except getAnglesIf
 * returns an int whose meaning the native side defines.
 */
namespace IQOPENLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("96f238dd-4f95-4a13-a94b-e752d99c0355"), TypeLibType((short) 0x1040)]
    public interface IiQScanObjIf : IiQLicensedInterfaceIf
    {
        [DispId(0x400)]
        string License { [DispId(0x400), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x400)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The native side fills each out parameter in this interface, so C# callers pass variables
        /// that need no prior value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        int getNumRows();

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getNumCols();

        /// <summary>
        /// The globalTrafo flag goes in as a bool, and the position comes back only through the
        /// three out doubles, which leaves the return value free for the int result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        int getPosition(out double x, out double y, out double z, [In] bool globalTrafo);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        int getOrientation(out double x, out double y, out double z, out double angle, [In] bool globalTrafo);

        /// <summary>
        /// A point is addressed by an integer row and col, and it comes back as three doubles plus
        /// an int refl value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        int getScanPointCartGlobal([In] int row, [In] int col, out double x, out double y, out double z, out int refl);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        int getDate(out int scanYear, out int scanMonth, out int scanDay, out int scanHour, out int scanMin, out int scanSec, out int scanMSec);

        /// <summary>
        /// The interop marshaler turns the four BStr outputs into managed strings; setHardwareInfo
        /// takes the same five values in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        int getHardwareInfo([MarshalAs(UnmanagedType.BStr)] out string hwID, [MarshalAs(UnmanagedType.BStr)] out string hwType, [MarshalAs(UnmanagedType.BStr)] out string hwSerial, [MarshalAs(UnmanagedType.BStr)] out string hwInfo, out double hwRange);

        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getException();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        int getLoadState();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        int load();

        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int unload();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        int getScanPointPolar([In] int row, [In] int col, out double phi, out double theta, out double dist, out int refl);

        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int placeScan();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        int setHardwareInfo([MarshalAs(UnmanagedType.BStr), In] string hwID, [MarshalAs(UnmanagedType.BStr), In] string hwType, [MarshalAs(UnmanagedType.BStr), In] string hwSerial, [MarshalAs(UnmanagedType.BStr), In] string hwInfo, [In] double hwRange);

        /// <summary>
        /// This is the only method in the interface that returns a COM interface pointer instead of
        /// an int.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFAROScanAnglesIf getAnglesIf();

        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getCalibFileName([MarshalAs(UnmanagedType.BStr)] out string fileName);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        int getCalibInfo(out double distOffset, out double distFactor, out double mirrorAdjustment, out double mirrorAxisAdjustment, out double horLaserAdjustment, out double vertLaserAdjustment, out double addtlAmplOffset, out double addtlAmplFactor, out double distCalibAngle, out double distCalibLength, out double triggerOffset);

        /// <summary>
        /// This runs the opposite way to the point getters: x, y and z go in, and col and row come
        /// out. The outputs list col before row, unlike the row, col order used by the other
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        int getColRow(out int col, out int row, [In] double x, [In] double y, [In] double z);
    }
}
