/*
 * Handles start-up and shutdown bookkeeping for a mixed managed and native C++ module, and
 * declares the native entry points that the rest of the program calls through this class.
 * InitializeNativeModule first stores a failure message in a GCHandle slot inside a
 * LanguageSupport block, then atomically increments gu before calling uy. On any exception it
 * undoes the increment through ReleaseStartupLock and rethrows with the stored text via
 * ThrowModuleLoadException. The shutdown paths OnDomainUnload, ReleaseStartupLock and
 * OnAppDomainExit decrement or clear the same shared state, and call vb only when gu reaches zero.
 * LockCount counts nested AcquireLockCount calls around the lock object returned by wm(), and
 * _initatexit_app_domain allocates the per-domain exit list only while that object exists. The
 * remaining helpers keep GCHandles as raw 64-bit values inside native blocks, release native
 * nodes, rescale intensities to 16 bits and copy managed strings into native strings.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these static value-type fields at one address for the
    /// life of the application domain, so native code holding a pointer to a field keeps seeing its
    /// current value. The Progress.State fields go back to state 0 through the Reset*ProgressState
    /// methods below.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State MainProgressState;
    [FixedAddressValueType]
    internal static bool IsInitialized;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State ThreadProgressState;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State ModuleProgressState;
    /// <summary>
    /// Stays zero until OnDomainUnload swaps it to 1 with Interlocked.Exchange. While it is 1,
    /// every later OnDomainUnload call returns at once, and only ResetExitCallbackGuard puts it
    /// back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitCallbackGuard;
    /// <summary>
    /// Gate for OnDomainUnload: while this is 0 the handler does nothing, and even the guard swap
    /// is skipped. ResetExitCallbackEnabled writes 0 here.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitCallbackEnabled;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State LoaderProgressState;
    /// <summary>
    /// Capacity of the per-domain exit list, counted in entries. _initatexit_app_domain sets it to
    /// 32 when it allocates the 256-byte block.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    /// <summary>
    /// Start of that block, stored in the form returned by _encode_pointer, so it must go through
    /// _decode_pointer before it is dereferenced.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// End marker of the list, kept in the same encoded form. It is set equal to the begin pointer
    /// on allocation, so the list starts empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Number of AcquireLockCount calls not yet matched by a release. AcquireLockCount restarts it
    /// at 0 when no lock object exists, and both release methods call wn when it falls back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int LockCount;
    /// <summary>
    /// Raw GCHandle pointer read by GetValueHandleTarget, where null means no handle is stored.
    /// SetValueHandle and AcquireLockCount clear it before calling wl.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* ValueHandle;

    /// <summary>
    /// The extern methods from here on have no managed bodies, so each call goes straight to native
    /// code. SuppressUnmanagedCodeSecurity skips the code-access security stack walk on every call,
    /// and pointer arguments are raw native addresses whose lifetime the caller owns.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int arg0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint arg0);

    /// <summary>
    /// InitializeNativeModule's catch blocks call this with the text read from the handle slot and
    /// the caught exception, or null when no exception object is available.
    /// </summary>
    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string arg0, Exception arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadFailure();

    /// <summary>
    /// ReleaseStartupLock calls this with the exception that started the failure first and the
    /// exception raised during cleanup second.
    /// </summary>
    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowNestedException(Exception arg0, Exception arg1);

    /// <summary>
    /// ReportUnloadRegistrationFailure passes OnDomainUnload here, wrapped in an EventHandler.
    /// </summary>
    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void RegisterDomainUnloadHandler(EventHandler arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.locale.facet* ReleaseFacet(std.locale.facet* arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.StdNativeString* ConstructString(std.StdNativeString* arg0, std.StdNativeString* arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyString(std.StdNativeString* arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetCString(std.StdNativeString* arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(ulong arg0);

    /// <summary>
    /// ReleaseFacNode and ReleaseInternalData use delete to free a node after its cleanup call has
    /// run, and only when bit 0 of their flag is set.
    /// </summary>
    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeMemory(void* arg0);

    /// <summary>
    /// Takes the native lock chosen by the integer. _Fac_tidy_m passes 0 and pairs each successful
    /// EnterLockit with a LeaveLockit of the same number.
    /// </summary>
    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void EnterLockit(int arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void LeaveLockit(int arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* ConstructException(std.exception* arg0, std.exception* arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyException(std.exception* arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void abort();

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    /// <summary>
    /// _encode_pointer, _decode_pointer and _encoded_null form a set. A value encoded with the
    /// first must be decoded with the second before use, and _encoded_null gives the encoded form
    /// of null for comparisons.
    /// </summary>
    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* arg0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std._Iterator_base_aux* ReleaseIteratorBase(std._Iterator_base_aux* arg0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.bad_alloc* ConstructBadAlloc(std.bad_alloc* arg0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyLengthError(std.length_error* arg0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DeleteLengthError(std.length_error* arg0, uint arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SelviZa.PointCloud.NativeApi.Fsf.NamedValuesGuts* CreateNamedValuesGuts();

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyNamedValues(SelviZa.PointCloud.NativeApi.Fsf.NamedValues* arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.StdNativeString* ConstructString(std.StdNativeString* arg0, sbyte* arg1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.StdNativeDc* ConstructDc(std.StdNativeDc* arg0, SelviZa.PointCloud.NativeApi.Fsf.NamedValuesGuts* arg1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyDc(std.StdNativeDc* arg0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SelviZa.PointCloud.NativeApi.Fsf.NamedValuesGuts* GetDcValue(std.StdNativeDc* arg0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SelviZa.PointCloud.NativeApi.Fsf.NamedValuesGuts* GetDcPointer(std.StdNativeDc* arg0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SelviZa.PointCloud.NativeApi.Fsf.NamedValuesGuts* ReleaseDcValue(std.StdNativeDc* arg0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.MoveOps* AssignMoveOps(std.MoveOps* arg0, std.MoveOps* arg1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyDtNode(std.StdNativeDt* arg0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.CopyOps* AssignCopyOps(std.CopyOps* arg0, std.CopyOps* arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.SwapOps* AssignSwapOps(std.SwapOps* arg0, std.SwapOps* arg1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DeleteNamedValues(SelviZa.PointCloud.NativeApi.Fsf.NamedValues* arg0, uint arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SelviZa.PointCloud.NativeApi.INameTypePair* CreateNameTypePairA();

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SelviZa.PointCloud.NativeApi.INameTypePair* CreateNameTypePairB();

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SelviZa.PointCloud.NativeApi.INameTypePair* CreateNameTypePairC();

    /// <summary>
    /// The setters take the target guts pointer, the value's name as a null-terminated byte string,
    /// and the value. The name buffer must stay valid for the whole call.
    /// </summary>
    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetNamedBool(SelviZa.PointCloud.NativeApi.Fsf.NamedValuesGuts* arg0, sbyte* arg1, [MarshalAs(UnmanagedType.U1)] bool arg2);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetNamedFloat(SelviZa.PointCloud.NativeApi.Fsf.NamedValuesGuts* arg0, sbyte* arg1, float arg2);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SelviZa.PointCloud.NativeApi.Fsf.NamedValues* ConstructNamedValues(SelviZa.PointCloud.NativeApi.Fsf.NamedValues* arg0, SelviZa.PointCloud.NativeApi.Fsf.NamedValuesGuts* arg1, int arg2);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SelviZa.PointCloud.NativeApi.INameTypePairList* GetNameTypePairList(SelviZa.PointCloud.NativeApi.Fsf.NamedValues* arg0);

    /// <summary>
    /// The getters share one shape: a NamedValues pointer, a null-terminated name, and a typed
    /// pointer as the last argument. The caller must pass a writable location of exactly that type,
    /// for example an int* for GetNamedInt or a sbyte** for GetNamedString.
    /// </summary>
    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetNamedInt(SelviZa.PointCloud.NativeApi.Fsf.NamedValues* arg0, sbyte* arg1, int* arg2);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetNamedBool(SelviZa.PointCloud.NativeApi.Fsf.NamedValues* arg0, sbyte* arg1, bool* arg2);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetNamedLong(SelviZa.PointCloud.NativeApi.Fsf.NamedValues* arg0, sbyte* arg1, long* arg2);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetNamedFloat(SelviZa.PointCloud.NativeApi.Fsf.NamedValues* arg0, sbyte* arg1, float* arg2);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetNamedString(SelviZa.PointCloud.NativeApi.Fsf.NamedValues* arg0, sbyte* arg1, sbyte** arg2);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetNamedBox(SelviZa.PointCloud.NativeApi.Fsf.NamedValues* arg0, sbyte* arg1, SelviZa.PointCloud.NativeApi.Structs.NAPIBox3D** arg2);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetNamedFloatMinMax(SelviZa.PointCloud.NativeApi.Fsf.NamedValues* arg0, sbyte* arg1, SelviZa.PointCloud.NativeApi.Structs.NAPIFloatMinMax** arg2);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetNamedDouble(SelviZa.PointCloud.NativeApi.Fsf.NamedValues* arg0, sbyte* arg1, double* arg2);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* HXI_OpenScannerFile(void* arg0, sbyte* arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint HXI_GetScanLine(void* arg0, OSF* arg1, uint arg2, uint* arg3, uint* arg4, SPT** arg5);

    /// <summary>
    /// _finite returns nonzero for any double that is neither infinite nor NaN. _isnan, declared
    /// below, returns nonzero only for NaN.
    /// </summary>
    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _finite(double arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* arg0, _s__ThrowInfo* arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _isnan(double arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* arg0, int arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _purecall();

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* arg0, void* arg1, int arg2, void* arg3);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _invalid_parameter_noinfo();

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* arg0, void* arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint HXI_CloseScannerFile(void* arg0, void* arg1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateMemory(ulong arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* ConstructException(std.exception* arg0, sbyte** arg1, int arg2);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* ConstructException(std.exception* arg0, sbyte** arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* ConstructException(std.exception* arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetExceptionMessage(std.exception* arg0);

    /// <summary>
    /// Copies arg3 bytes from arg2 to arg0 even when the two ranges overlap, after checking the
    /// count against the destination size arg1. It returns 0 on success and a nonzero error code
    /// otherwise, for instance when arg3 exceeds arg1.
    /// </summary>
    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int memmove_s(void* arg0, ulong arg1, void* arg2, ulong arg3);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.StdNativeString* ConstructString(std.StdNativeString* arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.StdNativeString* AssignString(std.StdNativeString* arg0, sbyte* arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint HXI_SetProjectPath(void* arg0, sbyte* arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fclose(_iobuf* arg0);

    /// <summary>
    /// The offset is a 32-bit int, so one call cannot move more than 2^31-1 bytes from the origin.
    /// The origin argument follows the C SEEK_SET, SEEK_CUR and SEEK_END values.
    /// </summary>
    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fseek(_iobuf* arg0, int arg1, int arg2);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* OpenHxiCommunications(ushort arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void HXI_bFree(void* arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* ShowScannerErrorW(void* arg0, uint arg1, char* arg2);

    /// <summary>
    /// Returns the number of complete items read, which is less than arg2 at end of file or on a
    /// read error.
    /// </summary>
    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ulong fread(void* arg0, ulong arg1, ulong arg2, _iobuf* arg3);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint HXI_GetTargetInfo(void* arg0, sbyte* arg1, sbyte* arg2, sbyte* arg3, sbyte* arg4, TargetInfo* arg5);

    /// <summary>
    /// Returns null when the file cannot be opened. Both arguments are null-terminated byte
    /// strings, the path and then the C mode string.
    /// </summary>
    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe _iobuf* fopen(sbyte* arg0, sbyte* arg1);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint HXI_GetTargetList(void* arg0, sbyte* arg1, sbyte* arg2, sbyte* arg3, sbyte** arg4, uint* arg5);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint CloseHxiCommunications(void* arg0);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint HXI_Enum(void* arg0, uint arg1, sbyte* arg2, sbyte* arg3, sbyte* arg4, sbyte** arg5, uint* arg6);

    [DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl, EntryPoint="")]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint HXI_GetScanHeaderTrailer(void* arg0, uint arg1, ScanHeaderT* arg2, ScanTrailerT* arg3, void* arg4);

    /// <summary>
    /// System.UInt32.MaxValue marks __native_dllmain_reason as unset, so this returns true for
    /// every other value, including 0.
    /// </summary>
    internal static bool IsDllMainReasonSet()
    {
        bool fAppDomain = __native_dllmain_reason != System.UInt32.MaxValue ? true : false;
        return fAppDomain;
    }

    /// <summary>
    /// Reason 1 is DLL_PROCESS_ATTACH in the Windows DllMain convention. Any other value, including
    /// the unset sentinel, gives false.
    /// </summary>
    internal static bool IsDllProcessAttach()
    {
        bool fProcessAttach = __native_dllmain_reason == 1 ? true : false;
        return fProcessAttach;
    }

    /// <summary>
    /// True only for reason 0, which is DLL_PROCESS_DETACH in the same convention.
    /// </summary>
    internal static bool IsDllProcessDetach()
    {
        bool fThreadDetach = __native_dllmain_reason == 0 ? true : false;
        return fThreadDetach;
    }

    /// <summary>
    /// Applies the same MaxValue sentinel test as IsDllMainReasonSet to __native_vcclrit_reason.
    /// </summary>
    internal static bool IsVcclritReasonSet()
    {
        bool fAppDomain = __native_vcclrit_reason != System.UInt32.MaxValue ? true : false;
        return fAppDomain;
    }

    /// <summary>
    /// Returns false only when the DllMain reason is exactly 0 or 1 and the vcclrit reason is still
    /// unset. Example: reason 2 (thread attach) with vcclrit unset passes the first two checks and
    /// hits the third, giving true. Reason 1 with vcclrit unset falls through all three checks and
    /// gives false.
    /// </summary>
    internal static bool IsNativeRuntimeIdle()
    {
        if (__native_dllmain_reason == System.UInt32.MaxValue)
            return true;
        if (__native_vcclrit_reason != System.UInt32.MaxValue)
            return true;
        if (!(__native_dllmain_reason == 1) && !(__native_dllmain_reason == 0))
            return true;
        return false;
    }

    /// <summary>
    /// Has the int(void*) shape of an exit callback. It ignores the cookie and always returns 0.
    /// </summary>
    internal static unsafe int NoOpExitCallback(void* cookie)
    {
        GC.KeepAlive(System.Int32.MaxValue);
        return 0;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this reads as (ug() &amp;&amp; !gq) || (uh() &amp;&amp;
    /// !gt &amp;&amp; __native_startup_state == 0). The start-up state is tested only on the second
    /// branch.
    /// </summary>
    internal static bool IsStartupPending()
    {
        bool fNativeProcessDetach = ug() && !gq || uh() && !gt && __native_startup_state == 0 ? true : false;
        return fNativeProcessDetach;
    }

    internal static bool IsAppDomainActive()
    {
        return gs;
    }

    /// <summary>
    /// Each Reset method below writes the zero value into one field without locking. Zero is also
    /// the value these static fields hold before any assignment.
    /// </summary>
    internal static void ResetExitCallbackEnabled()
    {
        ExitCallbackEnabled = 0;
    }

    internal static void ResetExitCallbackGuard()
    {
        ExitCallbackGuard = 0;
    }

    internal static void ResetInitialized()
    {
        IsInitialized = false;
    }

    internal static void ResetMainProgressState()
    {
        MainProgressState = (CrtImplementationDetails.Progress.State) 0;
    }

    internal static void ResetModuleProgressState()
    {
        ModuleProgressState = (CrtImplementationDetails.Progress.State) 0;
    }

    internal static void ResetLoaderProgressState()
    {
        LoaderProgressState = (CrtImplementationDetails.Progress.State) 0;
    }

    internal static void ResetThreadProgressState()
    {
        ThreadProgressState = (CrtImplementationDetails.Progress.State) 0;
    }

    /// <summary>
    /// Stores the app-domain failure text in the handle slot at the start of the LanguageSupport
    /// block before calling uk. A handler that later reads the slot with GetGCHandleMessage
    /// therefore reports this stage.
    /// </summary>
    internal static unsafe void ReportAppDomainLoadFailure(CrtImplementationDetails.LanguageSupport* pThis)
    {
        SetGCHandleMessage((LongBlock8B*) pThis, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        uk();
        return;
    }

    [DebuggerStepThrough]
    internal static unsafe void ReportUnloadRegistrationFailure(CrtImplementationDetails.LanguageSupport* pThis)
    {
        // The message is written before the registration call, so if RegisterDomainUnloadHandler
        // throws, the slot already names the registration stage.
        SetGCHandleMessage((LongBlock8B*) pThis, "The C++ module failed to load during registration for the unload events.\n");
        RegisterDomainUnloadHandler(new EventHandler(OnDomainUnload));
        return;
    }

    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
        return;
    }

    /// <summary>
    /// Runs _exit_callback first and then clears gq. The _cexit call and the reset of
    /// __native_startup_state to 0 happen only while hc is true, and hc is cleared with them, so a
    /// second call skips that block. gt is cleared on every call, and the return value is always 0.
    /// </summary>
    internal static unsafe int OnAppDomainExit(void* cookie)
    {
        _exit_callback();
        gq = false;
        if (hc)
        {
            _cexit();
            __native_startup_state = (__enative_startup_state) 0;
            hc = false;
        }
        gt = false;
        return 0;
    }

    /// <summary>
    /// ReliabilityContract and PrePrepareMethod let the runtime prepare this handler ahead of time,
    /// because it runs during domain teardown.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnDomainUnload(object source, EventArgs arguments)
    {
        // Both checks must pass: callbacks must be enabled, and this call must be the first to
        // swap the guard from 0 to 1. Interlocked.Exchange returns the old value, so concurrent or
        // repeated unload events see 1 and return. The body therefore runs at most once until
        // ResetExitCallbackGuard clears the guard.
        if (ExitCallbackEnabled == 0 || System.Threading.Interlocked.Exchange(ref ExitCallbackGuard, 1) != 0)
            return;
        // The decremented value is kept in a local, so the zero test reflects this call's own
        // decrement even if another thread changes gu afterwards. Example: gu goes from 1 to 0, so
        // vb runs after the exit callback; gu goes from 2 to 1, so only the exit callback runs.
        int countUnmanagedLock = System.Threading.Interlocked.Decrement(ref gu);
        bool isLastLock = countUnmanagedLock == 0 ? true : false;
        _app_exit_callback();
        if (!isLastLock)
            return;
        vb();
        return;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void ReleaseStartupLock(CrtImplementationDetails.LanguageSupport* pThis, Exception innerException)
    {
        try
        {
            // Same decrement-then-test as OnDomainUnload, but reached from the failure path of
            // InitializeNativeModule, where it undoes that method's increment.
            int countUnmanagedLock = System.Threading.Interlocked.Decrement(ref gu);
            bool isLastLock = countUnmanagedLock == 0 ? true : false;
            RunAppExitCallback();
            if (!isLastLock)
                return;
            vb();
        }
        catch (Exception __exceptionObject)
        {
            // A failure during cleanup is combined with the exception that triggered the cleanup,
            // so neither is lost.
            ThrowNestedException(innerException, __exceptionObject);
        }
        catch
        {
            // The untyped catch has no exception object to pass, so null goes in the cleanup
            // position.
            ThrowNestedException(innerException, (Exception) null);
        }
        return;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void InitializeNativeModule(CrtImplementationDetails.LanguageSupport* pThis)
    {
        // Set only after the increment has happened, so the catch blocks undo exactly the
        // increments that were made.
        bool isAppDomainLocked = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The default failure text is stored before any other work, so every failure below has
            // a message to report.
            SetGCHandleMessage((LongBlock8B*) pThis, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment and the flag sit in the finally of an empty try inside a
                // constrained region. The runtime does not interrupt a finally block with a thread
                // abort, so gu is never raised without isAppDomainLocked also being set.
                int dummy = System.Threading.Interlocked.Increment(ref gu);
                isAppDomainLocked = true;
            }
            // uy receives the same LanguageSupport block, whose handle slot holds the text read
            // back if uy throws.
            uy(pThis);
        }
        catch (Exception __exceptionObject)
        {
            // The increment is undone first, then the failure is reported.
            // ThrowModuleLoadException receives the slot's text as it stands at this point, with
            // the caught exception as the inner cause.
            if (isAppDomainLocked)
                ReleaseStartupLock(pThis, __exceptionObject);
            ThrowModuleLoadException(GetGCHandleMessage((LongBlock8B*) pThis), __exceptionObject);
        }
        catch
        {
            if (isAppDomainLocked)
                ReleaseStartupLock(pThis, (Exception) null);
            ThrowModuleLoadException(GetGCHandleMessage((LongBlock8B*) pThis), (Exception) null);
        }
        return;
    }

    /// <summary>
    /// The first 8 bytes of the LanguageSupport block serve as the GCHandle slot that
    /// Set/GetGCHandleMessage use. This must therefore run before any of them, and FreeNativeHandle
    /// after the last.
    /// </summary>
    internal static unsafe CrtImplementationDetails.LanguageSupport* AllocateNativeHandle(CrtImplementationDetails.LanguageSupport* pThis)
    {
        AllocGCHandleSlot((LongBlock8B*) pThis);
        return pThis;
    }

    internal static unsafe void FreeNativeHandle(CrtImplementationDetails.LanguageSupport* pThis)
    {
        FreeGCHandleSlot((LongBlock8B*) pThis);
        return;
    }

    [DebuggerStepThrough]
    internal static unsafe LongBlock8B* AllocGCHandleSlot(LongBlock8B* pThis)
    {
        // GCHandle.Alloc(null) creates a normal handle with no target yet. Its IntPtr value is
        // written as a 64-bit integer into the first 8 bytes of the block, which must therefore be
        // at least 8 bytes long.
        System.IntPtr gch = (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(null);
        *((long*) pThis) = (long) gch.ToPointer();
        return pThis;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeGCHandleSlot(LongBlock8B* pThis)
    {
        // Reads the raw value back, frees the handle and zeroes the slot. Any later Set or Get on
        // the slot rebuilds a handle from 0, which GCHandle.FromIntPtr rejects with
        // InvalidOperationException.
        System.IntPtr native_gch = new System.IntPtr(*((long*) pThis));
        System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.FromIntPtr(native_gch);
        gch.Free();
        *((long*) pThis) = 0;
        return;
    }

    [DebuggerStepThrough]
    internal static unsafe LongBlock8B* SetGCHandleMessage(LongBlock8B* pThis, string value)
    {
        System.IntPtr native_gch = new System.IntPtr(*((long*) pThis));
        System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.FromIntPtr(native_gch);
        // Replaces the handle's target with the string while the handle itself stays allocated.
        // The handle keeps the string alive until the next Set or the Free.
        gch.Target = value;
        return pThis;
    }

    internal static unsafe string GetGCHandleMessage(LongBlock8B* pThis)
    {
        System.IntPtr native_gch = new System.IntPtr(*((long*) pThis));
        System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.FromIntPtr(native_gch);
        // Returns null while no message has been set since allocation. If the target is not a
        // string, the cast throws InvalidCastException.
        return (string) gch.Target;
    }

    /// <summary>
    /// Returns the first argument without reading either pointer.
    /// </summary>
    internal static unsafe std._Container_base_aux* AssignContainerBase(std._Container_base_aux* _X_, std._Container_base_aux* _Y_)
    {
        return _X_;
    }

    internal static unsafe void _AtModuleExit_m(delegate*<void> pf)
    {
        // A nonzero result from _atexit_m_appdomain counts as a failed registration and ends the
        // process through abort. A caller therefore never returns with an unregistered exit
        // function.
        if (_atexit_m_appdomain(pf) != 0)
            abort();
    }

    internal static unsafe void _Fac_tidy_m()
    {
        int num;
        bool isMRLockLocked = false;
        // Lock number 0 is used for both enter and leave. EnterLockit runs in the finally of an
        // empty try, so the flag is set exactly when the lock is held, and the outer finally
        // leaves the lock only in that case.
        num = 0;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                EnterLockit(num);
                isMRLockLocked = true;
            }
            // The loop ends with ki null, so a repeated call finds nothing left to release.
            while (ki != null)
            {
                std._Fac_node* tNode = ki;
                // The next link is read from the node's first pointer-sized field before the node
                // is released. ReleaseFacNode with bit 0 set deletes the node, so ki must already
                // point past it.
                ki = *(std._Fac_node**) ki;
                ReleaseFacNode(tNode, 1u);
            }
        }
        finally
        {
            if (isMRLockLocked)
                LeaveLockit(num);
        }
        return;
    }

    /// <summary>
    /// Bit 0 of bDeleting decides deletion: 1 or 3 call wd and then delete, while 0 or 2 call only
    /// wd. The returned address equals the input and must not be dereferenced once the node is
    /// deleted.
    /// </summary>
    internal static unsafe void* ReleaseFacNode(std._Fac_node* pThis, uint bDeleting)
    {
        wd(pThis);
        if ((bDeleting & 1u) != 0u)
            delete((void*) pThis);
        return (void*) pThis;
    }

    internal static unsafe std.AssignOps* AssignAvValue(std.AssignOps* _X_, std.AssignOps* _Y_)
    {
        // Like AssignContainerBase, this returns the destination pointer untouched.
        return _X_;
    }

    [DebuggerStepThrough]
    internal static unsafe ValueType GetValueHandleTarget()
    {
        // A null ValueHandle yields null. Otherwise the GCHandle rebuilt from the stored pointer
        // is returned, boxed as a ValueType.
        if (ValueHandle == null)
            return null;
        return (ValueType) System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(ValueHandle));
    }

    [DebuggerStepThrough]
    internal static unsafe void SetValueHandle(object value)
    {
        // ValueHandle is cleared before value goes to wl, so GetValueHandleTarget returns null
        // unless ValueHandle is written again afterwards.
        ValueHandle = null;
        wl(value);
    }

    [DebuggerStepThrough]
    internal static bool IsLockObjectSet()
    {
        // Every lock method here relies on this test: wm() returning null means no lock object
        // exists.
        return wm() != null;
    }

    [DebuggerStepThrough]
    internal static unsafe void AcquireLockCount()
    {
        // The first acquisition, or any acquisition after the lock object is gone, creates a fresh
        // object, hands it to wl and restarts LockCount at 0. The increment below then makes it 1.
        // Example: with the lock object present, three calls raise LockCount from 0 to 3.
        if (!IsLockObjectSet())
        {
            object value = new object();
            ValueHandle = null;
            wl(value);
            LockCount = 0;
        }
        LockCount = LockCount + 1;
    }

    [DebuggerStepThrough]
    internal static void ReleaseLockCount()
    {
        // Counterpart of AcquireLockCount: wn runs when the count returns to 0. Example: after two
        // acquisitions, the first release leaves 1, and the second reaches 0 and calls wn.
        LockCount = LockCount - 1;
        if (LockCount == 0)
            wn();
    }

    [DebuggerStepThrough]
    internal static void EnterLock()
    {
        // Monitor.Enter throws ArgumentNullException when wm() returns null, so use TryEnterLock
        // where the object may be absent.
        System.Threading.Monitor.Enter(wm());
    }

    [DebuggerStepThrough]
    internal static void ExitLock()
    {
        // Must run on the thread that entered the lock, because Monitor.Exit throws
        // SynchronizationLockException otherwise.
        System.Threading.Monitor.Exit(wm());
    }

    [DebuggerStepThrough]
    internal static bool TryEnterLock()
    {
        // Enters only when the lock object exists and reports whether it did. A true result must
        // be paired with ExitLock or TryExitLock on the same thread.
        bool withinLock = false;
        if (IsLockObjectSet())
        {
            System.Threading.Monitor.Enter(wm());
            withinLock = true;
        }
        return withinLock;
    }

    [DebuggerStepThrough]
    internal static bool TryExitLock()
    {
        // Checks for the lock object again at exit time instead of using the enter result, so it
        // relies on the object staying set between the two calls.
        bool withinLock = false;
        if (IsLockObjectSet())
        {
            System.Threading.Monitor.Exit(wm());
            withinLock = true;
        }
        return withinLock;
    }

    [DebuggerStepThrough]
    internal static bool IncrementAndCheckLock()
    {
        // Adds one reference and reports whether a lock object is now present. The _initatexit
        // methods allocate their lists only when this returns true.
        AcquireLockCount();
        return IsLockObjectSet();
    }

    [DebuggerStepThrough]
    internal static void ReleaseLockCountSecondary()
    {
        // Same decrement-and-release step as ReleaseLockCount.
        LockCount = LockCount - 1;
        if (LockCount == 0)
            wn();
    }

    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool lockLatched = true;
        int ret = 0;
        // Returns 1 only when the lock check passes and the list is allocated, and 0 otherwise.
        // The count is incremented in both cases.
        if (IncrementAndCheckLock() == lockLatched)
        {
            // On a 64-bit process, 256 bytes hold 32 eight-byte function pointers, which matches
            // the capacity of 32 stored below. AllocHGlobal throws OutOfMemoryException instead of
            // returning zero.
            System.IntPtr temp = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            // Begin and end start equal, so the list is empty, and both stay in encoded form.
            my = (delegate*<void>*) _encode_pointer(temp.ToPointer());
            mz = my;
            mx = 32;
            ret = 1;
        }
        return ret;
    }

    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool lockLatched = true;
        // Returns 1 on both paths, whether or not the lock check passed and the list was
        // allocated.
        if (IncrementAndCheckLock() == lockLatched)
        {
            System.IntPtr temp = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*) _encode_pointer(temp.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        // The module is found through a type declared in this assembly.
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = GetThisModuleHandle();
        // The function-pointer argument is never called. Its numeric value is used as a metadata
        // method token, with only the low 32 bits kept, then resolved in this module and replaced
        // by the resolved method's native entry point. A value that is not a valid token here
        // makes ResolveMethodHandle throw.
        RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int) (nint) (void*) methodToken);
        System.IntPtr methodDef = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>) methodDef.ToPointer();
    }

    internal static unsafe bool IsCyC10ReaderReady(SelviZa.PointCloud.C10.Native.CyC10ColumnReader* pThis)
    {
        bool Ok = false;
        return Ok;
    }

    internal static unsafe bool IsCyC10ReaderValid(SelviZa.PointCloud.C10.Native.CyC10ColumnReader* pThis)
    {
        bool Ok = false;
        return Ok;
    }

    internal static unsafe IScanColumnReader* PassThroughColumnReader(IScanColumnReader* pThis, IScanColumnReader* r)
    {
        IScanColumnReader* dest = pThis;
        return dest;
    }

    internal static unsafe void* ReleaseInternalData(InternalData* pThis, uint bDeleting)
    {
        // Same pattern as ReleaseFacNode: xh always runs, and bit 0 of bDeleting adds the delete.
        xh(pThis);
        if ((bDeleting & 1u) != 0u)
            delete((void*) pThis);
        return (void*) pThis;
    }

    [DebuggerStepThrough]
    internal static unsafe LongBlock8A* AllocDbHandleSlot(LongBlock8A* pThis)
    {
        // Uses the same slot layout as AllocGCHandleSlot, but for LongBlock8A blocks. The handle
        // has no target until SetRowProvider stores one.
        System.IntPtr gch = (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(null);
        *((long*) pThis) = (long) gch.ToPointer();
        return pThis;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeDbHandle(LongBlock8A* pThis)
    {
        // Frees the handle and zeroes the slot. Any later SetRowProvider or GetRowProvider call
        // then fails in GCHandle.FromIntPtr.
        System.IntPtr native_gch = new System.IntPtr(*((long*) pThis));
        System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.FromIntPtr(native_gch);
        gch.Free();
        *((long*) pThis) = 0;
        return;
    }

    [DebuggerStepThrough]
    internal static unsafe LongBlock8A* SetRowProvider(LongBlock8A* pThis, SelviZa.PointCloudEngine.Codecs.C10.Native.IC10RowProvider value)
    {
        LongBlock8A* referenceEquals_Ok = pThis;
        System.IntPtr native_gch = new System.IntPtr(*((long*) pThis));
        System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.FromIntPtr(native_gch);
        // The handle keeps the provider object reachable until the target is replaced or the
        // handle is freed. Native code that holds only the block therefore does not lose the
        // provider to collection.
        gch.Target = value;
        return referenceEquals_Ok;
    }

    internal static unsafe SelviZa.PointCloudEngine.Codecs.C10.Native.IC10RowProvider GetRowProvider(LongBlock8A* pThis)
    {
        // Returns null until a provider is set. A target of any other type makes the cast throw
        // InvalidCastException.
        System.IntPtr native_gch = new System.IntPtr(*((long*) pThis));
        System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.FromIntPtr(native_gch);
        return (SelviZa.PointCloudEngine.Codecs.C10.Native.IC10RowProvider) gch.Target;
    }

    internal static unsafe SelviZa.PointCloudEngine.Codecs.C10.Native.IC10RowProvider GetRowProviderCopy(LongBlock8A* pThis)
    {
        // Returns the same reference as GetRowProvider; nothing is cloned.
        System.IntPtr native_gch = new System.IntPtr(*((long*) pThis));
        System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.FromIntPtr(native_gch);
        return (SelviZa.PointCloudEngine.Codecs.C10.Native.IC10RowProvider) gch.Target;
    }

    internal static unsafe void ReleaseDkNode(std.StdNativeDk* pThis)
    {
        // The pointer cast keeps the address, so the Dk node is torn down through the Dt
        // destructor starting at the same address.
        DestroyDtNode((std.StdNativeDt*) pThis);
        return;
    }

    internal static unsafe std.StdNativeDy* ReleaseDyNode(std.StdNativeDy* pThis)
    {
        // Release chain: Dy passes itself on as Dz, Dz passes itself to ReleaseIteratorBase, and
        // each level returns its own pointer unchanged.
        ReleaseDzNode((std.StdNativeDz*) pThis);
        return pThis;
    }

    internal static unsafe std.StdNativeDz* ReleaseDzNode(std.StdNativeDz* pThis)
    {
        ReleaseIteratorBase((std._Iterator_base_aux*) pThis);
        return pThis;
    }

    internal static unsafe short ScaleToInt16(InternalData* pThis, float its)
    {
        // Clamps to [0, 1], then maps linearly onto the signed 16-bit range; pThis is not read.
        // Examples: 0 gives -32768 and 1 gives 65535 - 32768 = 32767. 0.5 gives -0.5, which the
        // int cast truncates toward zero to 0. Inputs such as -3 or 7 are clamped first, giving
        // -32768 and 32767.
        if (its < (float) 0)
            its = (float) 0;
        if (its > (float) 1)
            its = (float) 1;
        // 65535d makes the arithmetic run in double. After clamping, the result always lies
        // between -32768 and 32767, so the short cast never wraps.
        short itsUInt16 = (short) (int) (its * 65535d - 32768d);
        return itsUInt16;
    }

    internal static unsafe void SetAnsiStringValue(string readerScanPath, std.StdNativeString* based)
    {
        sbyte* str;
        // StringToHGlobalAnsi copies the managed text into a new null-terminated buffer in the
        // system ANSI code page. A null readerScanPath yields a zero pointer, which is passed to
        // AssignString unchanged.
        System.IntPtr pinningPoiner = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(readerScanPath);
        str = (sbyte*) pinningPoiner.ToPointer();
        AssignString(based, str);
        // The temporary buffer is freed right after AssignString returns, so the native string
        // must not keep that raw pointer beyond the call.
        System.IntPtr pinningPoiner2 = new System.IntPtr((void*) str);
        System.Runtime.InteropServices.Marshal.FreeHGlobal(pinningPoiner2);
    }
}
