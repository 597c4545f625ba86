/*
 * Wraps a native library through P/Invoke so managed code can query project, station, scanworld,
 * scan, target and setup data. OpenCommunications stores a session handle in _Handle, every other
 * wrapper passes that handle to its native call, and CloseCommunications or the finalizer releases
 * it. String arguments go out as ANSI strings, and results come back either in sequential-layout
 * structs filled by reference or in native buffers of fixed 80-byte entries that are copied and
 * then freed with HXI_bFree. Most wrappers return the native int status, where the code treats 0
 * as success and writes outputs only then. SetupInfo, RegInfo and StationTransform are also the
 * types that ScanWorldNode holds per scanworld.
 */
namespace SelviZa.Cyclone.Utils
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;
  using System.Text;

  /// <summary>
  /// Wrapper for HxiCom library.
  /// </summary>
  public class HxiCom
  {
    #region capabilities

    /// <summary>
    /// Every extern below binds to this file name, and the runtime loads it on the first call to
    /// any of them, so it must be on the DLL search path before any wrapper is used.
    /// </summary>
    const string HxiComDll = "HxiComVC9.dll";

    /// <summary>
    /// The returned pointer is the session handle for all later calls; OpenCommunications treats
    /// IntPtr.Zero as failure.
    /// </summary>
    [DllImport(HxiComDll)]
    extern static IntPtr OpenHxiCommunications([In] ushort idSource);

    [DllImport(HxiComDll)]
    extern static int CloseHxiCommunications([In] IntPtr handle);

    /// <summary>
    /// LPStr marshalling sends the path as a null-terminated ANSI copy, as it does for every string
    /// input in these declarations.
    /// </summary>
    [DllImport(HxiComDll)]
    extern static int HXI_SetProjectPath([In] IntPtr handle, [In, MarshalAs(UnmanagedType.LPStr)] string path);

    /// <summary>
    /// On success lpbuf points to a native block of eCount entries that Enumerate reads at an
    /// 80-byte stride; that block must be released with HXI_bFree.
    /// </summary>
    [DllImport(HxiComDll)]
    extern static int HXI_Enum([In] IntPtr handle, [In] uint eType, [In,
                              MarshalAs(UnmanagedType.LPStr)]
                             string project, [In, MarshalAs(
                              UnmanagedType.LPStr)] string station, [In,
                              MarshalAs(UnmanagedType.LPStr)] string
                              scanworld, out IntPtr lpbuf, out int eCount);

    /// <summary>
    /// Releases the buffers handed out by HXI_Enum and HXI_GetTargetList; both wrappers call it on
    /// the success path and the failure path whenever the pointer is non-zero.
    /// </summary>
    [DllImport(HxiComDll)]
    extern static void HXI_bFree([In] IntPtr lpbuf);

    /// <summary>
    /// The capacity of the StringBuilder sets the size of the native buffer the path is written
    /// into; NormalizeFilePath allocates 259 characters.
    /// </summary>
    [DllImport(HxiComDll)]
    extern static int NormalizeFileName([In] IntPtr handle, [In,
                                              MarshalAs(UnmanagedType.LPStr)]
                                              string objpath, [Out, MarshalAs(
                                                UnmanagedType.LPStr)]
                                              StringBuilder filepath,
                                              [In] uint scanMode);

    /// <summary>
    /// Header and trailer are marshalled by reference so native code fills them in place; fpath is
    /// last here but comes second in the wrapper's parameter list.
    /// </summary>
    [DllImport(HxiComDll)]
    extern static int HXI_GetScanHeaderTrailer([In] IntPtr handle, [In] uint
                                                     mode, [MarshalAs(
                                                      UnmanagedType.Struct)]
                                                     ref ScanHeader header,
                                                     [MarshalAs(
                                                      UnmanagedType.Struct)]
                                                     ref ScanTrailer trailer,
                                                     [In, MarshalAs(
                                                      UnmanagedType.LPStr)]
                                                     string fpath);

    /// <summary>
    /// Fills controlInfo in place for the entry named by controlInfoString within project.
    /// </summary>
    [DllImport(HxiComDll)]
    extern static int HXI_GetControlInfo([In] IntPtr handle, [In, MarshalAs(
                                            UnmanagedType.LPStr)] string
                                            project, [In,
                                           MarshalAs(UnmanagedType.LPStr)]
                                           string controlInfoString, [MarshalAs
                                                                      (
                                                                        UnmanagedType
                                                                        .
                                                                        Struct
                                                                        )]
                                           ref ControlInfo controlInfo);
    
    /// <summary>
    /// Fills the seven doubles of StationTransform in place for the object named by abstractPath.
    /// </summary>
    [DllImport(HxiComDll)]
    extern static int HXI_GetStationTransform([In] IntPtr handle, [In, MarshalAs(
                                            UnmanagedType.LPStr)] string
                                            abstractPath,
                                           [MarshalAs
                                                                      (
                                                                        UnmanagedType
                                                                        .
                                                                        Struct
                                                                        )]
                                           ref StationTransform stationTransform);

    [DllImport(HxiComDll)]
    extern static int HXI_IsTransformGlobal ([In] IntPtr handle, [In, MarshalAs(
                                            UnmanagedType.LPStr)] string
                                            abstractPath, ref int isGlobal);

    /// <summary>
    /// Same buffer contract as HXI_Enum: eCount entries of 80 bytes each, released with HXI_bFree.
    /// </summary>
    [DllImport(HxiComDll)]
    extern static int HXI_GetTargetList([In] IntPtr handle, [In, MarshalAs(
                                           UnmanagedType.LPStr)] string
                                           project, [In, MarshalAs(
                                            UnmanagedType.LPStr)] string
                                           station, [In, MarshalAs(
                                            UnmanagedType.LPStr)] string
                                             scanworld,
                                         out IntPtr lpbuf, out int eCount);

    /// <summary>
    /// Fills the inline strings and floats of TargetInfo in place for the target named by
    /// targetName.
    /// </summary>
    [DllImport(HxiComDll)]
    extern static int HXI_GetTargetInfo([In] IntPtr handle, [In, MarshalAs(
                                           UnmanagedType.LPStr)] string
                                           project, [In, MarshalAs(
                                            UnmanagedType.LPStr)] string
                                           station, [In, MarshalAs(
                                            UnmanagedType.LPStr)] string
                                            scanworld, [In, MarshalAs(
                                             UnmanagedType.LPStr)] string
                                            targetName, [MarshalAs(
                                             UnmanagedType.Struct)] ref
                                         TargetInfo targetInfo);

    /// <summary>
    /// SizeParamIndex is zero-based and points at maxRegInfos (handle is 0, project 1, station 2,
    /// scanworld 3, pSetupInfo 4, pRegInfos 5), so the marshaller copies that many RegInfo elements
    /// in and back out.
    /// </summary>
    [DllImport(HxiComDll)]
    extern static int HXI_GetSetup([In] IntPtr handle, [In, MarshalAs(
                                     UnmanagedType.LPStr)] string project, [
                                     In, MarshalAs(UnmanagedType.LPStr)]
                                         string station, [In, MarshalAs(
                                            UnmanagedType.LPStr)] string
                                            scanworld, [MarshalAs(
                                             UnmanagedType.Struct)] ref SetupInfo pSetupInfo,
                                         [In, Out, MarshalAs(UnmanagedType.LPArray,
          SizeParamIndex = 6)] RegInfo[] pRegInfos, [In] int maxRegInfos);

     /// <summary>
     /// The caller sets sizeReport to describe the buffer behind report, which native code writes
     /// the text into.
     /// </summary>
     [DllImport(HxiComDll)]
    extern static int HXI_GetSetupReport([In] IntPtr handle, [In, MarshalAs(
                                     UnmanagedType.LPStr)] string project, [
                                     In, MarshalAs(UnmanagedType.LPStr)]
                                         string station, [In, MarshalAs(
                                            UnmanagedType.LPStr)] string
                                            scanworld, [MarshalAs(
                                             UnmanagedType.LPStr)] StringBuilder
                                            report,
                                         [In] int sizeReport);

    /// <summary>
    /// Id's of the sources with which the Hx Interface Library 
    /// can communicate.
    /// </summary>
    public class SourceId
    {
      /// <summary>
      /// One of these values is passed to OpenCommunications as idSource.
      /// </summary>
      public const ushort SBC = 21;
      public const ushort SENSOR = 2;
      public const ushort LIDAR = 73;
      public const ushort EFI = 94;
      public const ushort CYCLONE = 100;
      public const ushort DIAG = 115;
      public const ushort CAL = 56;
      public const ushort MMI = 47;
      public const ushort MMI_INT = 32815;
      public const ushort AIS = 208;
      public const ushort LDR_LOADER = 234;
    }

    /// <summary>
    /// Information result types.
    /// </summary>
    public class EnumType
    {
      /// <summary>
      /// Passed as enumType to Enumerate, which forwards it unchanged to HXI_Enum.
      /// </summary>
      public const uint PROJECTS = 1;
      public const uint STATIONS = 2;
      public const uint SCANWORLDS = 3;
      public const uint AREA_SCANS = 4;
      public const uint TARGET_SCANS = 5;
      public const uint LOCAL_TARGET_IDS = 6;
      public const uint IMAGES = 7;
      public const uint ANY = 8;
      public const uint CONTROL_POINT_IDS = 9;
    }
 
    /// <summary>
    /// Scanmode flags.  Scanmode flags are defined on an object by object 
    /// basis such that the specific bits set in the scanmode vary depending 
    /// upon what data object the scan is being retrieved.
    /// </summary>
    public class ScanMode
    {
      /// <summary>
      /// SCAN is zero and sets no bit, so it means none of the flags below; IMAGE sets all 32 bits,
      /// so OR-ing it with any other flag leaves it unchanged.
      /// </summary>
      public const uint SCAN = 0x0000;
      public const uint IMAGE = 0xFFFFFFFF;
      public const uint FORCED = 0x00000080;
      /// <summary>
      /// FORCED_SAW equals FORCED, and each other FORCED_ value is FORCED plus one low bit, for
      /// example FORCED_BI is 0x80 | 0x04 = 0x84.
      /// </summary>
      public const uint FORCED_SAW = 0x00000080;
      public const uint FORCED_DOME = 0x00000081;
      public const uint FORCED_TRI = 0x00000082;
      public const uint FORCED_BI = 0x00000084;
      public const uint TARGET = 0x00000100;
      public const uint TIME_ESTIMATE_ONLY = 0x00001000;
      /// <summary>
      /// A four-bit field covering bits 16 to 19, not a single flag, so it is read by masking
      /// rather than by a bit test.
      /// </summary>
      public const uint TIME_MULTIPLY_MASK = 0x000F0000;
      public const uint TILT_CANCEL = 0x00800000;
      public const uint SPLIT = 0x01000000;
      public const uint QA = 0x02000000;
      public const uint REVERSED = 0x04000000;
      public const uint CONSOLE = 0x08000000;
      public const uint BACK_ONLY = 0x10000000;
      public const uint FRONT_ONLY = 0x20000000;
      public const uint FASTEST = 0x40000000;
      public const uint CAL = 0x80000000;
      /// <summary>
      /// MASK is the union of every flag bit above: 0xFF000000 from SPLIT through CAL, 0x00800000
      /// from TILT_CANCEL, 0x000F0000 from TIME_MULTIPLY_MASK, 0x1000, 0x100 and 0x87 from the
      /// FORCED values together give 0xFF8F1187.
      /// </summary>
      public const uint MASK = 0xFF8F1187;
    }

    /// <summary>
    /// Tilt modes.
    /// </summary>
    public class TiltMode
    {
      public const uint OFF = 0x00000000;
      public const uint ON = 0x00000001;
      public const uint ALWAYS_OFF = 0x00000002;
    }

    /// <summary>
    /// Sequential layout with the Ansi CharSet makes each ByValTStr field an inline 20-byte char
    /// array holding at most 19 characters plus the terminator; field order must match the native
    /// struct exactly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ControlInfo 
    {
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
      public string Id;
      public double FixedX;
      public double FixedY;
      public double FixedZ;
      public double Height;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
      public string TargetType;
    }

    /// <summary>
    /// Embedded by value in ScanHeader.TargetPt as three floats, 12 bytes, in Azim, Elev, Depth
    /// order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PolarPt
    {
      public float Azim;
      public float Elev;
      public float Depth;
    };

    /// <summary>
    /// GetSetupInfo receives these in a 16-element array from HXI_GetSetup; each id holds at most
    /// 39 ANSI characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct RegInfo
    {
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
      public string targetId;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
      public string controlId;
      public float weight;
    }

    /// <summary>
    /// Wrapper for a Windows SYSTEMTIME struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
    {
      /// <summary>
      /// Eight 16-bit fields, 16 bytes, matching the Windows SYSTEMTIME layout that
      /// ScanHeader.TimeUTC embeds.
      /// </summary>
      public ushort wYear;
      public ushort wMonth;
      public ushort wDayOfWeek;
      public ushort wDay;
      public ushort wHour;
      public ushort wMinute;
      public ushort wSecond;
      public ushort wMilliseconds;
    }

    /// <summary>
    /// Scan header information including scan parameters. For targets, position 
    /// and radius are included.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ScanHeader
    {
      public uint lsize;                // 4

      // header:
      public uint ScanType;            // 8=area; 2=target.  (See ScanMode member 
                                       // for specific scan or target type.)
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
      public string Version;           // 12
      public uint SplitLine;           // tilt line number; 0=none
      public uint TargetType;          // see TargetType.  Zero if this is an 
                                       // area scan.
      public float TargetX;            // target coords, -100. for a scan
      public float TargetY;            // target coords, -100. for a scan
      public float TargetZ;            // target coords, -100. for a scan
      public float TargetHeight;       // target reflector height. Target only.
      /// <summary>
      /// _Spare1 and _Spare2 are private and unused in C#, but they hold the layout: removing them
      /// would shift TargetPt, Params and every later field by 8 bytes.
      /// </summary>
      float _Spare1;                   // Future: target extra norm dist
      float _Spare2;                   // Future: target extra ccw dist
      public PolarPt TargetPt;         // target coords, -1.e6 for a scan
      /// <summary>
      /// ScanParams is embedded by value as three ints and two floats, 20 bytes, so reordering its
      /// fields also changes the header's layout.
      /// </summary>
      public ScanParams Params;

      /// <summary>
      /// An inline block of 30 uints, 120 bytes, copied into a managed array when the struct is
      /// marshalled back.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
      public uint[] ScannerHeap;

      public SYSTEMTIME TimeUTC;
      public uint TiltState;           // Tilt state, before zeroing.  
                                       // See TiltMode.
      public uint tsize;               // ==210 *sizeof(WORD) = 
                                       // sizeof(ScanHeader)-4
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ScanParams
    {
      /// Area or target scan type.
      public int ScanMode;

      /// Number of azimuths.
      public int NumAz;

      /// Number of elevations.
      public int NumEl;

      /// Delta azimuth setting, radians.
      public float DeltaAz;

      /// Delta elevation setting, radians.
      public float DeltaEl;
    }

    /// <summary>
    /// Scan trailer information. There will be no X, Y, Z or AzDev information 
    /// if for a target or if the scan is aborted.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ScanTrailer
    {
      public uint lsize;          /// =sizeof(ScanTrailer)-4.
      public float MaxAzDev;      /// Max azimuth jump sigma, radians.
      public float MaxX;          /// Max X coordinate (local), meters.
      public float MinX;          /// Min X coordinate (local), meters
      public float MaxY;          /// Max Y coordinate (local), meters
      public float MinY;          /// Min Y coordinate (local), meters
      public float MaxZ;          /// Max Z coordinate (local), meters
      public float MinZ;          /// Min Z coordinate (local), meters
      public float MaxE;          /// Max Echoe , meters
      public float MinE;          /// Min Echoe , meters

      /// Last Line Num#, for detecting partial scans.
      public uint LastLineNum;

      /// Scan status, see HxiScan.h ScanStatus*. 
      public uint ScanStatus;

      /// Valid tilt readings.
      public uint NumValidTiltLines;

      /// Invalid tilt readings.
      public uint NumInvalidTiltLines;

      /// <summary>
      /// Private and unused in C#, but it must stay so that tsize keeps its offset in the native
      /// trailer.
      /// </summary>
      uint _Spare;                /// Time0;
      public uint tsize;          /// ==62 *sizeof(WORD)=sizeof(ScanTrailer)-4
    }

    /// <summary>
    /// Setup information.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SetupInfo
    {
      /// Method of setup(free, known, tripod...)
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
      public string Method;

      /// Time string of setup
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
      public string Time;

      /// Equipment type C100, C200, C500, C2000, C10,...
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
      public string ScannerType;

      /// scanner serial number
      private int ScannerSerialNumber;

      /// Number of controls(targets) used
      public int numberControls;

      /// Sigma position  X, Y, Z meters for setup
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
      public float[] sigmaPos;

      /// Sigma angle  X, Y, Z meters for setup
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
      public float[] sigmaAng;

      /// overall fit
      public float LimitPosition;

      /// height specified in setup
      public float LimitHeight;

      /// overall angle fit
      public float LimitAngle;

      /// orientation of setup
      public float Orientation;
    }

    /// <summary>
    /// Quick and dirty class to hold the station transform coordinates.
    /// Can't use class instance=DllImport issues. Hence public members.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    [StructLayout(LayoutKind.Sequential)]
    public struct StationTransform
    {
      /// <summary>
      /// Seven doubles with no padding, 56 bytes, filled by GetStationTransform and stored per
      /// scanworld by ScanWorldNode.SetTransform.
      /// </summary>
      public double Northing;
      public double Easting;
      public double Height;
      public double InstrumentHt;
      /// <summary>
      /// ScanWorldNode.SetTransform negates Azimuth and adds 360 to a negative result, so an
      /// incoming 30.0 is stored as 330.0 and an incoming -30.0 as 30.0.
      /// </summary>
      public double Azimuth;
      public double TiltNorth;
      public double TiltEast;
    }

    /// <summary>
    /// Target info for a close-up.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TargetInfo
    {
      /// <summary>
      /// Inline ANSI buffers: Id and TargetType hold at most 39 characters and TargetPath at most
      /// 259.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
      public string Id;

      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
      public string TargetPath;

      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
      public string TargetType;

      public float Azimuth;
      public float Elevation;
      public float Distance;
      public float Height;
      public float IdealX;
      public float IdealY;
      public float IdealZ;
      public float RealX;
      public float RealY;
      public float RealZ;
      public float HeightOffset;

      /// If target has been relocated, HxData_GetTargetInfo will cause the 
      /// value of this parameter to be set equal to the storage location of 
      /// the alternate target(one-based) that was used while scanning.
      public float Parameter;
    }
    
    [StructLayout(LayoutKind.Sequential)]
    public struct XyzPt
    {
      public float X;
      public float Y;
      public float Z;
    };
    #endregion

    #region members

    /// <summary>
    /// IntPtr.Zero means no open session, and CloseCommunications checks for it so that repeated
    /// closes return 0 without a native call.
    /// </summary>
    IntPtr _Handle = IntPtr.Zero;

    #endregion

    #region construction, destruction

    public HxiCom()
    {
      _Handle = IntPtr.Zero;
    }

    ~HxiCom()
    {
      // Releases a session that is still open when the object is collected; after a successful
      // explicit close the handle is zero, so this call does nothing.
      CloseCommunications();
    }

    #endregion

    #region methods

    public int OpenCommunications(ushort idSource)
    {
      _Handle = OpenHxiCommunications(idSource);
      // The native open gives no status code, so a null handle mapped to -1 is the only failure
      // signal.
      if (_Handle == IntPtr.Zero)
        return -1;

      return 0;
    }

    public int CloseCommunications()
    {
      if (_Handle == IntPtr.Zero)
        return 0;

      var ret = CloseHxiCommunications(_Handle);
      // The handle is cleared only when the native close reports 0, so after a failed close it
      // stays set and a later call or the finalizer tries again.
      if (ret == 0)
        _Handle = IntPtr.Zero;

      return ret;
    }

    public int SetProjectPath(string path)
    {
      // Passes _Handle without checking it, so call this only after OpenCommunications has
      // succeeded.
      var ret = HXI_SetProjectPath(_Handle, path);
      return ret;
    }

    public int Enumerate(uint enumType, string project, string station, string
                             scanworld, ref List<string> list)
    {
      int count;
      var objBuffer = IntPtr.Zero;

      var ret = HXI_Enum(_Handle, enumType, project, station,
                             scanworld, out objBuffer, out count);
      // On a non-zero status any buffer already handed back is freed before returning, and list is
      // left untouched.
      if (ret != 0)
      {
        if (objBuffer != IntPtr.Zero)
        {
          HXI_bFree(objBuffer);
        }
        return ret;
      }

      // Entries are fixed 80-byte slots, each read as an ANSI string up to its first null byte;
      // for idx 2 the read starts 160 bytes into the buffer. Results are appended to list, which
      // must be non-null and is not cleared first.
      for (var idx = 0; idx < count; idx++)
      {
        var ptrStr = new IntPtr(objBuffer.ToInt64() + idx * 80);
        var content = Marshal.PtrToStringAnsi(ptrStr);
        list.Add(content);
      }

      // The buffer is freed only after PtrToStringAnsi has copied every entry into managed
      // strings, because each ptrStr points into this block.
      if (objBuffer != IntPtr.Zero)
      {
        HXI_bFree(objBuffer);
      }
      return ret;
    }

    public int NormalizeFilePath(uint scanMode, string objpath, ref string
                                     filepath)
    {
      // filepath keeps its previous value unless the native status is 0.
      var buf = new StringBuilder(259);
      var ret = NormalizeFileName(_Handle, objpath, buf, scanMode);
      if (ret == 0)
        filepath = buf.ToString();
      return ret;
    }

    public int GetScanHeaderTrailer(uint mode, string fpath, ref ScanHeader
                                       header, ref ScanTrailer trailer)
    {
      // Forwards the arguments unchanged apart from moving fpath to the native last position;
      // header and trailer are filled in place.
      return HXI_GetScanHeaderTrailer(_Handle, mode, ref header, ref trailer, fpath);
    }

    public int GetControlInfo(string project, string controlInfoString, ref
                                 ControlInfo controlInfo)
    {
      try {
        return HXI_GetControlInfo(_Handle, project, controlInfoString, ref controlInfo);
      }
      catch
      {
      }
      return 0;
    }

    public int GetStationTransform(string abstractPath, ref StationTransform
                                      stationTransform)
    {
      return HXI_GetStationTransform(_Handle, abstractPath, ref stationTransform);
    }

    public int IsTransformGlobal(string AbstractPath)
    {
      // Returns the flag written into result rather than a status code, unlike the other wrappers;
      // result starts at 0, so 0 comes back if native code does not write it.
      // ScanWorldNode.IsTransformGlobal is an int field of the same form.
      var result = 0;
      HXI_IsTransformGlobal(_Handle, AbstractPath, ref result);
      return result;
    }

    public int GetTargetList(string project, string station, string scanworld,
                             ref List<string> list)
    {
      int count;
      var objBuffer = IntPtr.Zero;
      // Mirrors Enumerate: the same 80-byte entry slots, the same append to a caller-supplied list
      // and the same HXI_bFree on both paths.
      var ret = HXI_GetTargetList(_Handle, project, station, scanworld,
                                      out objBuffer, out count);
      if (ret != 0)
      {
        if (objBuffer != IntPtr.Zero)
        {
          HXI_bFree(objBuffer);
        }
        return ret;
      }

      for (var idx = 0; idx < count; idx++)
      {
        var ptrStr = new IntPtr(objBuffer.ToInt64() + idx * 80);
        var content = Marshal.PtrToStringAnsi(ptrStr);
        list.Add(content);
      }

      if (objBuffer != IntPtr.Zero)
      {
        HXI_bFree(objBuffer);
      }
      return ret;
    }

    public int GetTargetInfo(string project, string station, string scanworld,
                             string targetName, ref TargetInfo targetInfo)
    {
      return HXI_GetTargetInfo(_Handle, project, station, scanworld, targetName, ref targetInfo);
    }

    public int GetSetupInfo(string project, string station, string scanworld,
                            ref SetupInfo pSetupInfo,
                            out IList<RegInfo> pRegList)
    {
      // Sixteen slots go to native code, and the 16 passed as maxRegInfos (through SizeParamIndex)
      // tells the marshaller how many to copy in and back.
      var pRegInfos = new RegInfo[16];
      // pRegList stays null on a failed call, so callers can tell that no list was built.
      pRegList = null;
      var ret = HXI_GetSetup(_Handle, project, station, scanworld,
                                       ref pSetupInfo, pRegInfos, 16);
      if (ret != 0) return ret;
      pRegList = new List<RegInfo>();
      // numberControls from the freshly filled SetupInfo decides how many slots are copied; with
      // numberControls 3, slots 0 to 2 go into the list and the rest are dropped.
      for (var idx = 0; idx < pSetupInfo.numberControls; idx++)
      {
        var pInfo = pRegInfos[idx];
        pRegList.Add(pInfo);
      }
      return ret;
    }

    public int GetSetupReport(string project, string station, string scanworld,
                            out string report)
    {
      // report stays null unless the native status is 0, and only then is the buffer text copied
      // into it.
      report = null;
      var buf = new StringBuilder(16383);
      var ret = HXI_GetSetupReport(_Handle, project, station, scanworld, buf, 16384);
      if(ret == 0)
        report = buf.ToString();
      return ret;
    }

    #endregion
  }
}
