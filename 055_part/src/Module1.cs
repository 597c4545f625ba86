/*
 * Holds the module-wide static state and helper routines that bring a native-backed module up and
 * down inside an app domain, alongside many small pointer-level helpers over native container
 * layouts. Loading runs through mj, which stores a failure message in a GCHandle slot via mo,
 * counts the attempt in de, and on any throw undoes that count through mi and passes the stored
 * text and the exception to abx. Shutdown goes through mh or mf, which call _app_exit_callback or
 * _exit_callback and clear the startup flags. ne and nf keep the nesting count er, and
 * _initatexit_m and _initatexit_app_domain set up 32-slot exit lists. The message slot must be
 * created with mm before mo or mp are used, and released once with mn. The remaining methods
 * forward to one another, compare or advance stored eight-byte addresses by element sizes of 1, 4,
 * 8 or 32 bytes, report a count limit for each element size, and wrap angles by whole turns.
 */
using SelviZa.PointCloud.NativeApi.Structs;
using System.Runtime.ConstrainedExecution;
using System;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using SelviZa.PointCloud.NativeApi;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using SelviZa.PointCloud.NativeApi.Fsf;
using SelviZa.PointCloud.Ptx.Native;
using SelviZa.Zfs.Native;
using SelviZa.PointCloud.C10.Native;


internal partial class Module1
{
    /// <summary>
    /// Progress state that lt sets back to state 0. FixedAddressValueType keeps this static, and
    /// every field below that carries it, at one address for its lifetime, so native code holding a
    /// pointer to it keeps seeing the live value.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State cl;

    /// <summary>
    /// Flag that ls sets back to false.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool cn;

    /// <summary>
    /// Progress state that lw sets back to state 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State cq;

    /// <summary>
    /// Progress state that lu sets back to state 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State ct;

    /// <summary>
    /// Once-flag for the unload handler mh. mh swaps it to 1 atomically and proceeds only when the
    /// old value was 0, so a second event does nothing until lr stores 0 again.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int cw;

    /// <summary>
    /// Gate for mh: while it is 0 the handler returns without touching cw or de. lq sets it to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int cy;

    /// <summary>
    /// Progress state that lv sets back to state 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State db;

    /// <summary>
    /// Capacity in entries of the app-domain exit list. _initatexit_app_domain sets it to 32, which
    /// matches the 256 bytes it allocates at eight bytes per function pointer.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit list. It holds the value _encode_pointer returned for the new
    /// block, not the raw AllocHGlobal address.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// End of the used part of the app-domain exit list. It starts equal to
    /// __onexitbegin_app_domain, which marks the list as holding no entries.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Nesting count kept by nd and nf. nd adds one per call and nf subtracts one, calling nb when
    /// the count reaches zero. nd first resets it to 0 whenever nc reports false.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int er;

    /// <summary>
    /// Raw GCHandle value that my reads back. nd clears it to null whenever nc reports false.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* es;

    /// <summary>
    /// Declared with an unmanaged implementation and PreserveSig, so it has no managed body and its
    /// native signature is used exactly as written.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* _getFiberPtrId();

    /// <summary>
    /// Like the other DllImport declarations here, it uses Cdecl and asks the runtime to capture
    /// the last-error value after the call. SuppressUnmanagedCodeSecurity skips the security stack
    /// walk on each call.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void _amsg_exit(int p0);

    /// <summary>
    /// Takes no arguments and returns nothing. Like _getFiberPtrId, it is marked as an unmanaged
    /// implementation rather than imported through DllImport.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void __security_init_cookie();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void Sleep(uint p0);

    /// <summary>
    /// mj calls this with the text last stored through mo and the caught exception. When the thrown
    /// object was not a System.Exception, the exception argument is null.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void abx(System.String p0, System.Exception p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void abx(System.String p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void aby();

    /// <summary>
    /// mi calls this with the load failure and the exception raised while undoing the partial load.
    /// The second argument is null when that second throw was not a System.Exception.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void abz(System.Exception p0, System.Exception p1);

    /// <summary>
    /// mc passes it a new EventHandler bound to mh.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void aca(System.EventHandler p0);

    /// <summary>
    /// mf calls this only while dh is set, before it puts __native_startup_state back to zero.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void _cexit();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void terminate();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.o* acc(std.o* p0, std.o* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void acd(std.o* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe sbyte* ace(std.o* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* @new(System.UInt64 p0);

    /// <summary>
    /// Frees a block. px, qf, tk, ty, zg, oe and aau route their pointers here; the two-argument
    /// delete further down is a separate overload with an empty body.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void delete(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void acf(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.exception* acg(std.exception* p0, std.exception* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void ach(std.exception* p0);

    /// <summary>
    /// Both _initatexit methods store the result of this call in their exit-list start and end
    /// fields, rather than the raw AllocHGlobal address.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* _encode_pointer(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* _decode_pointer(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* _encoded_null();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe IScanlineQuery* aci(IScanlineQuery* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe IScanlineQuery* aci(IScanlineQuery* p0, IScanlineQuery* p1);

    /// <summary>
    /// nu passes an FsfQuery pair to it, recast as IScanlineQuery pointers.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe IScanlineQuery* acj(IScanlineQuery* p0, IScanlineQuery* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe IScanlineIterator* ack(IScanlineIterator* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.o* acc(std.o* p0, System.SByte* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe INameTypePair* acl();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe INameTypePair* acm();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe IScanlineReaderFactory* acn(IScanlineReaderFactory* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void aco(IScanlineReaderFactory* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static System.Int32 __CxxQueryExceptionSize();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 __CxxDetectRethrow(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void __CxxUnregisterExceptionObject(void* p0, System.Int32 p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 __CxxExceptionFilter(void* p0, void* p1, System.Int32 p2, void* p3);

    /// <summary>
    /// The bool result crosses the boundary as a single byte (UnmanagedType.U1) instead of the
    /// four-byte default for bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public extern static unsafe System.Boolean acp(System.Single* p0, System.Int32 p1, System.Double* p2, System.Double* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* __RTDynamicCast(void* p0, System.Int32 p1, void* p2, void* p3, System.Int32 p4);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.o* acq(std.o* p0, std.o* p1, std.o* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.exception* acg(std.exception* p0, System.SByte** p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.exception* acg(std.exception* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.SByte* acr(std.exception* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 memmove_s(void* p0, System.UInt64 p1, void* p2, System.UInt64 p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* memcpy(void* p0, void* p1, System.UInt64 p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe NamedValuesGuts* acs();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void act(NamedValues* p0, NamedValues* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void acu(ThreadableBase* p0, System.Int32 p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void acv(ThreadableBase* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ZfsFilterSetting* acw(ZfsFilterSetting* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void acx(ZfsFilterSetting* p0, System.Int32 p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void acy(ZfsFilterSettings* p0, System.Int32 p1, ZfsFilterSetting* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void acz(NamedValues* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ZfsFilterSettings* ada(ZfsFilterSettings* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void adb(ZfsFilterSettings* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.o* acc(std.o* p0);

    /// <summary>
    /// xm passes it a std.o pointer and an ANSI copy of a managed string. xm frees that copy as
    /// soon as this call returns, so the callee must not keep the pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.o* adc(std.o* p0, System.SByte* p1);

    /// <summary>
    /// The size argument is the eight-byte wrapper type that xu fills from a ulong.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.SByte* ade(std.o* p0, std.o._Size_type_nosscl p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.UInt64 adf(std.o* p0);

    /// <summary>
    /// Unmanaged implementation with no managed body, like adh below; both take a pointer and a
    /// 32-bit unsigned value and return an untyped pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* adg(PtxColumnReader* p0, System.UInt32 p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* adh(NamedValues* p0, System.UInt32 p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PtxColumnReader* adi(PtxColumnReader* p0, System.SByte* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void adj(PtxColumnReader* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void adk(PtxColumnReader* p0, System.Int32 p1, ThreadWorker* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe INameTypePair* adl();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe INameTypePair* adm();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe INameTypePair* adn();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void ado(NamedValuesGuts* p0, System.SByte* p1, System.Int64 p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void adp(NamedValuesGuts* p0, System.SByte* p1, System.Single p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void adq(NamedValuesGuts* p0, System.SByte* p1, System.SByte* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void adr(NamedValuesGuts* p0, System.SByte* p1, NAPIFloatMinMax* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe NamedValues* ads(NamedValues* p0, NamedValuesGuts* p1, System.Int32 p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe INameTypePairList* adt(NamedValues* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 adu(NamedValues* p0, System.SByte* p1, System.Int32* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 adv(NamedValues* p0, System.SByte* p1, System.Boolean* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 adw(NamedValues* p0, System.SByte* p1, System.Int64* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 adx(NamedValues* p0, System.SByte* p1, System.Single* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 ady(NamedValues* p0, System.SByte* p1, System.SByte** p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 adz(NamedValues* p0, System.SByte* p1, NAPIBox3D** p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 aea(NamedValues* p0, System.SByte* p1, NAPIFloatMinMax** p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 aeb(NamedValues* p0, System.SByte* p1, System.Double* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe IScanlineReader* aec(IScanlineReader* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void aed(IScanlineReader* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe CyC10ColumnReader* aee(CyC10ColumnReader* p0, System.SByte* p1, System.Int32 p2);

    /// <summary>
    /// The last bool argument is marshaled as one byte (U1), matching the single-byte bool returns
    /// elsewhere in this class.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe CyZfsColumnReader* aef(CyZfsColumnReader* p0, System.SByte* p1, ZfsFilterSettings* p2, System.Int32 p3, [MarshalAs(UnmanagedType.U1)] System.Boolean p4);

    /// <summary>
    /// xo takes the absolute difference of two angles through this call.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static System.Double fabs(System.Double p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.SByte* strrchr(System.SByte* p0, System.Int32 p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static System.Int32 _purecall();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe System.Int32 strcmp(System.SByte* p0, System.SByte* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static System.Int32 tolower(System.Int32 p0);

    /// <summary>
    /// Returns its bool as one byte (U1); the four double pointers are passed through unchanged.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public extern static unsafe System.Boolean aeg(std.bz* p0, System.Int32 p1, System.Double* p2, System.Double* p3, System.Double* p4, System.Double* p5);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void aeh(ThreadableBase* p0, std.aq* p1, ThreadWorker* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void aei(ThreadableBase* p0, System.Int32 p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ThreadWorker* aej(ThreadableBase* p0, INofityInterface* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.exception* acg(std.exception* p0, System.SByte** p1, System.Int32 p2);

    /// <summary>
    /// Returns false only when __native_dllmain_reason is 0 or 1 and __native_vcclrit_reason equals
    /// uint.MaxValue (4294967295); every other combination gives true. For example, dllmain reason
    /// 1 with vcclrit at uint.MaxValue gives false, the same with vcclrit at 0 gives true, and
    /// dllmain at uint.MaxValue gives true whatever vcclrit holds. The ternaries only turn each
    /// comparison into 0 or 1 before testing it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool lk()
    {
        return (((__native_dllmain_reason != 4294967295u) ? 1 : 0) == 0 || ((__native_vcclrit_reason != 4294967295u) ? 1 : 0) != 0) || ((((__native_dllmain_reason == 1u) ? 1 : 0) == 0 && ((__native_dllmain_reason == 0u) ? 1 : 0) == 0) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Always returns 0 whatever cookie holds; its int(void*) shape matches mf.
    /// </summary>
    internal unsafe static int ll(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when lm() holds while da is false, or when ln() holds while dd is false and
    /// __native_startup_state is still __uninitialized. lm is called once per call; ln is called
    /// only when the first branch fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool lo()
    {
        return ((lm() && !da) || (ln() && !dd && __native_startup_state == __enative_startup_state.__uninitialized)) ? true : false;
    }

    /// <summary>
    /// Closing this gate makes later mh calls return at once.
    /// </summary>
    internal static void lq()
    {
        cy = 0;
    }

    /// <summary>
    /// Re-arms mh, so its body can run again on the next event while cy is nonzero.
    /// </summary>
    internal static void lr()
    {
        cw = 0;
    }

    /// <summary>
    /// Clears cn.
    /// </summary>
    internal static void ls()
    {
        cn = false;
    }

    /// <summary>
    /// Sets cl back to state 0; lu, lv and lw do the same for ct, db and cq.
    /// </summary>
    internal static void lt()
    {
        cl = (b.Progress.State)0;
    }

    internal static void lu()
    {
        ct = (b.Progress.State)0;
    }

    internal static void lv()
    {
        db = (b.Progress.State)0;
    }

    internal static void lw()
    {
        cq = (b.Progress.State)0;
    }

    /// <summary>
    /// Stores the failure text in the handle held by languageSupport before calling lp. A handler
    /// that reads the slot back with mp, as mj does, then reports this step if lp throws.
    /// </summary>
    internal unsafe static void ly(b.LanguageSupport* languageSupport)
    {
        mo((d*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        lp();
    }

    /// <summary>
    /// Stores this step's failure text, then passes a handler bound to mh to aca, so a throw from
    /// aca is reported with the text for this step.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void mc(b.LanguageSupport* languageSupport)
    {
        mo((d*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
        aca(new System.EventHandler(mh));
    }

    /// <summary>
    /// Calls _app_exit_callback; mi uses this as its callback step.
    /// </summary>
    internal static void me()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Teardown callback. It calls _exit_callback and clears da. Only when dh is set does it call
    /// _cexit, put __native_startup_state back to its zero value and clear dh, so _cexit runs once
    /// per setting of dh. dd is cleared in every case, and the result is always 0.
    /// </summary>
    internal unsafe static int mf(void* cookie)
    {
        _exit_callback();
        da = false;
        if (dh)
        {
            _cexit();
            __native_startup_state = (__enative_startup_state)0;
            dh = false;
        }
        dd = false;
        return 0;
    }

    /// <summary>
    /// Event handler that mc wraps and passes to aca. The body runs only when cy is nonzero and
    /// this call is the first to swap cw from 0 to 1, so several events or threads trigger it once.
    /// It decrements de, calls _app_exit_callback, and calls mg only if that decrement reached
    /// zero. For example, de at 1 becomes 0 and mg runs; de at 2 becomes 1 and mg is skipped.
    /// </summary>
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void mh(object source, System.EventArgs arguments)
    {
        if (cy != 0 && Interlocked.Exchange(ref cw, 1) == 0)
        {
            // The zero test is taken before the callback runs, so only this decrement decides
            // whether mg is called.
            bool flag = Interlocked.Decrement(ref de) == 0;
            _app_exit_callback();
            if (flag)
            {
                mg();
            }
        }
    }

    /// <summary>
    /// Undoes one load attempt that mj has counted in de. It decrements de, runs me, and calls mg
    /// if the count reached zero. A throw during this cleanup is not rethrown: it goes to abz
    /// together with the load failure innerException, with null for thrown objects that are not
    /// System.Exception.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void mi(b.LanguageSupport* languageSupport, System.Exception innerException)
    {
        try
        {
            bool flag = Interlocked.Decrement(ref de) == 0;
            me();
            if (flag)
            {
                mg();
            }
        }
        catch (System.Exception e)
        {
            // Both failures are reported together so the original load error is not lost behind
            // the cleanup error.
            abz(innerException, e);
        }
        catch
        {
            abz(innerException, null);
        }
    }

    /// <summary>
    /// Wraps one load attempt. It stores a generic failure text through mo, counts the attempt in
    /// de, then calls md. Because md and its callees may overwrite the text through mo, the message
    /// later passed to abx names the last step that stored one.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal unsafe static void mj(b.LanguageSupport* languageSupport)
    {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            mo((d*)languageSupport, "The C++ module failed to load.\n");
            // The increment and flag = true sit in the finally of an empty try inside a
            // constrained region, so a thread abort cannot fall between them. Otherwise de could
            // be raised while flag is still false, and the catch blocks would never undo it.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref de);
                flag = true;
            }
            md(languageSupport);
        }
        catch (System.Exception innerException)
        {
            // The count is undone through mi only if it was actually taken, which keeps de
            // balanced when the first mo call itself throws.
            if (flag)
            {
                mi(languageSupport, innerException);
            }
            // Passes the text currently in the slot, which may have been replaced by md or its
            // callees, together with the exception.
            abx(mp((d*)languageSupport), innerException);
        }
        catch
        {
            // This untyped catch also covers thrown objects that are not System.Exception; the
            // same undo runs, and a null exception goes to abx.
            if (flag)
            {
                mi(languageSupport, null);
            }
            abx(mp((d*)languageSupport), (System.Exception)null);
        }
    }

    /// <summary>
    /// Creates the message slot inside languageSupport through mm and returns the same pointer.
    /// Pair it with ml, which frees the handle.
    /// </summary>
    internal unsafe static b.LanguageSupport* mk(b.LanguageSupport* languageSupport)
    {
        mm((d*)languageSupport);
        return languageSupport;
    }

    /// <summary>
    /// Frees the slot that mk created; after this call, mo and mp must not be used on
    /// languageSupport.
    /// </summary>
    internal unsafe static void ml(b.LanguageSupport* languageSupport)
    {
        mn((d*)languageSupport);
    }

    /// <summary>
    /// Allocates a Normal GCHandle with no target and writes its IntPtr value into the first
    /// pointer-sized field of gcRoot, overwriting whatever was there. mo and mp read that field
    /// back, so they are valid only after this call and before mn.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static d* mm(d* gcRoot)
    {
        // A null target keeps the slot empty until mo sets one, so mp returns null before any
        // message is stored.
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(void**)gcRoot = intPtr.ToPointer();
        return gcRoot;
    }

    /// <summary>
    /// Turns the stored field back into its GCHandle, frees it and nulls the field. Calling it
    /// before mm, or twice in a row, meets a zero field, and casting a zero IntPtr to GCHandle
    /// throws InvalidOperationException.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void mn(d* gcRoot)
    {
        nint intPtr = new System.IntPtr(*(void**)gcRoot);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(void**)gcRoot = null;
    }

    /// <summary>
    /// Replaces the handle's target with message and returns gcRoot, so the slot always holds the
    /// latest step description; earlier text is dropped, not stacked.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static d* mo(d* gcRoot, string message)
    {
        nint intPtr = new System.IntPtr(*(void**)gcRoot);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = message;
        return gcRoot;
    }

    /// <summary>
    /// Returns the handle's current target cast to string. The result is null if mo was never
    /// called after mm, and a non-string target would throw InvalidCastException.
    /// </summary>
    internal unsafe static string mp(d* gcRoot)
    {
        nint intPtr = new System.IntPtr(*(void**)gcRoot);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (string)gCHandle.Target;
    }

    /// <summary>
    /// Returns the GCHandle stored at es boxed as a ValueType, or null while es is null. No handle
    /// is allocated or freed here.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static System.ValueType my()
    {
        if (es != null)
        {
            nint intPtr = new System.IntPtr(es);
            return (System.ValueType)GCHandle.FromIntPtr(intPtr);
        }
        return null;
    }

    /// <summary>
    /// True when na() returns a non-null value; nd uses this to decide whether to reset its state.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool nc()
    {
        return (na() != null) ? true : false;
    }

    /// <summary>
    /// Enters one nesting level. When nc reports false, it first creates a fresh object, clears es,
    /// hands the object to mz and resets er to 0. In every case it then adds one to er. For
    /// example, with nc false er ends at 1 whatever it held; with nc true and er at 2, er becomes
    /// 3.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void nd()
    {
        if (!nc())
        {
            object target = new object();
            // es is cleared before mz runs, so my reports null until something stores a new handle
            // value.
            es = null;
            mz(target);
            er = 0;
        }

        int num;
        er = (num = er + 1);
    }

    /// <summary>
    /// Calls nd and then reports nc, telling the caller whether the state is present after
    /// entering. Each call raises er by one and should be balanced by one nf.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ne()
    {
        nd();
        return nc();
    }

    /// <summary>
    /// Leaves one nesting level: decrements er and calls nb exactly when the new value is 0. For
    /// example, after two ne calls er is 2; the first nf leaves 1, and the second reaches 0 and
    /// runs nb.
    /// </summary>
    [DebuggerStepThrough]
    internal static void nf()
    {
        int num;
        er = num = er - 1;
        if (num == 0)
        {
            nb();
        }
    }

    /// <summary>
    /// Sets up the module exit list when ne reports true. It allocates 256 bytes of unmanaged
    /// memory, stores the _encode_pointer form of that address in both ep and eq, sets eo to 32 and
    /// returns 1. When ne reports false, nothing is allocated and the result is 0; ne has raised er
    /// in both cases.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        bool inner_callers_need_free = true;
        int num = 0;
        if (ne() == inner_callers_need_free)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            // ep and eq start equal, which marks the list as empty. Its 32 entries of eight-byte
            // function pointers fill the 256 bytes exactly.
            delegate*<void>* ptr = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            ep = ptr;
            eq = ptr;
            eo = 32uL;
            num = 1;
        }

        return num;
    }

    /// <summary>
    /// Same setup for the app-domain list fields, except it returns 1 whether or not ne reported
    /// true. Callers therefore cannot tell from the result whether a list was allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        bool inner_callers_need_free = true;
        if (ne() == inner_callers_need_free)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32uL;
        }

        return 1;
    }

    /// <summary>
    /// Module handle of the module that defines b.ThisModule; nh resolves tokens against it.
    /// </summary>
    [DebuggerStepThrough]
    internal static System.ModuleHandle ng()
    {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer value of methodToken as a metadata token. Its low 32 bits, taken via
    /// (int)(nint), are resolved to a method in this module, and that method's native entry point
    /// is returned as a function pointer. Resolution throws when the value is not a valid method
    /// token in that module.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> nh(delegate*<void*> methodToken)
    {
        System.ModuleHandle moduleHandle = ng();
        System.RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
        System.IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// Passes both queries to acj as IScanlineQuery pointers and returns pThis unchanged, so the
    /// result can serve as the target of a further call.
    /// </summary>
    internal unsafe static FsfQuery* nu(FsfQuery* pThis, FsfQuery* param_0)
    {
        acj((IScanlineQuery*)pThis, (IScanlineQuery*)param_0);
        FsfQuery* result = pThis;
        return result;
    }

    /// <summary>
    /// Shifts *rAngle by whole turns of 6.2831853 (2π to seven decimals) until it is at least
    /// minAzimuth, then until it is below maxAzimuth, and writes the result back once at the end.
    /// For example, 7.0 with the window 0 to 6.2831853 becomes 0.7168147, and -1.0 with the same
    /// window becomes 5.2831853. A NaN angle fails both comparisons and is written back unchanged.
    /// </summary>
    internal unsafe static void oa(QueryScanLine* pThis, double* rAngle, double minAzimuth, double maxAzimuth)
    {
        double num = *rAngle;
        // Raises the angle first, so a value below the window is brought up before the upper bound
        // is checked.
        while (num < minAzimuth)
        {
            num += 6.2831853;
        }

        while (num >= maxAzimuth)
        {
            num -= 6.2831853;
        }

        *rAngle = num;
    }

    /// <summary>
    /// Frees the iterator through delete, so the iterator must not be used after this call.
    /// </summary>
    internal unsafe static void oe(FsfQuery* pThis, IScanlineIterator* iterator)
    {
        delete(iterator);
    }

    /// <summary>
    /// Forwards to pe, whose body is empty; ow does the same through pp.
    /// </summary>
    internal unsafe static void ov(std.av* pThis)
    {
        pe((std.bd*)pThis);
    }

    internal unsafe static void ow(std.bb* pThis)
    {
        pp((std.bh*)pThis);
    }

    internal unsafe static void pe(std.bd* pThis)
    {
    }

    /// <summary>
    /// Identity helper: this pf and the two-argument pf, pg, ph and pq overloads return their first
    /// pointer unchanged.
    /// </summary>
    internal unsafe static std.au* pf(std.au* result)
    {
        return result;
    }

    [SpecialName]
    internal unsafe static std.au* pf(std.au* pThis, std.au* param_0)
    {
        return pThis;
    }

    [SpecialName]
    internal unsafe static std.aw* pg(std.aw* pThis, std.aw* param_0)
    {
        return pThis;
    }

    [SpecialName]
    internal unsafe static std.ay* ph(std.ay* pThis, std.ay* param_0)
    {
        return pThis;
    }

    internal unsafe static void pp(std.bh* pThis)
    {
    }

    internal unsafe static std.ba* pq(std.ba* result)
    {
        return result;
    }

    [SpecialName]
    internal unsafe static std.ba* pq(std.ba* pThis, std.ba* param_0)
    {
        return pThis;
    }

    /// <summary>
    /// Returns qn's limit for 4-byte elements; the container pointer is only recast.
    /// </summary>
    internal unsafe static ulong ps(std.aq* pThis)
    {
        ulong result = qn((std.au*)pThis);
        return result;
    }

    /// <summary>
    /// Forwards the int range and the container, recast as its allocator type, to the
    /// three-argument qx overload.
    /// </summary>
    internal unsafe static void pt(std.aq* pThis, int* _First, int* _Last)
    {
        qx(_First, _Last, (std.au*)pThis);
    }

    /// <summary>
    /// Returns _StackTop unchanged; qe, to, yy and zf follow the same pattern for their types.
    /// </summary>
    internal unsafe static std.bd* pw(std.bd* _StackTop, std.au* _Al)
    {
        return _StackTop;
    }

    /// <summary>
    /// Frees the whole block at _Ptr through delete whatever _Count is. qf, tk, ty and zg do the
    /// same for double, byte, float and 32-byte elements.
    /// </summary>
    internal unsafe static void px(std.au* _Al, int* _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Obtains storage for _Count ints from rb, passing 0 as the second argument. qg, tl, tz and zh
    /// call rg, uv, vf and zy in the same way.
    /// </summary>
    internal unsafe static int* py(std.au* _Al, ulong _Count)
    {
        int* result = rb(_Count, 0L);
        return result;
    }

    internal unsafe static ulong qa(std.ap* pThis)
    {
        ulong result = qo((std.ba*)pThis);
        return result;
    }

    internal unsafe static void qb(std.ap* pThis, double* _First, double* _Last)
    {
        rc(_First, _Last, (std.ba*)pThis);
    }

    internal unsafe static std.bh* qe(std.bh* _StackTop, std.ba* _Al)
    {
        return _StackTop;
    }

    internal unsafe static void qf(std.ba* _Al, double* _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static double* qg(std.ba* _Al, ulong _Count)
    {
        double* result = rg(_Count, 0L);
        return result;
    }

    /// <summary>
    /// Points an int iterator at _Ptr through qq and returns it.
    /// </summary>
    internal unsafe static std.bc* qh(std.bc* result, int* _Ptr)
    {
        qq((std.ak*)result, _Ptr);
        return result;
    }

    /// <summary>
    /// Element distance between two int iterators: the byte difference of their stored addresses
    /// shifted right by 2, that is, divided by 4. For example, addresses 1016 and 1000 give 16
    /// bytes, or 4 ints; the reversed pair gives -4, because the shift on a long keeps the sign.
    /// </summary>
    internal unsafe static long qj(std.ak* pThis, std.ak* _Right)
    {
        long result = *(long*)pThis - *(long*)_Right >> 2;
        return result;
    }

    /// <summary>
    /// Points a double iterator at _Ptr through qs and returns it.
    /// </summary>
    internal unsafe static std.bg* qk(std.bg* result, double* _Ptr)
    {
        qs((std.al*)result, _Ptr);
        return result;
    }

    /// <summary>
    /// Same as qj for 8-byte elements, shifting right by 3: addresses 24 bytes apart give 3
    /// doubles.
    /// </summary>
    internal unsafe static long qm(std.al* pThis, std.al* _Right)
    {
        long result = *(long*)pThis - *(long*)_Right >> 3;
        return result;
    }

    /// <summary>
    /// Largest element count for 4-byte elements. 4611686018427387903 is ulong.MaxValue divided by
    /// 4, rounded down, so the count times 4 (18446744073709551612) stays within a ulong. The
    /// ternary would give 1 only for a zero limit.
    /// </summary>
    internal unsafe static ulong qn(std.au* pThis)
    {
        ulong num = 4611686018427387903uL;
        ulong result = ((0uL < num) ? num : 1uL);
        return result;
    }

    /// <summary>
    /// Same limit for 8-byte elements: ulong.MaxValue / 8 rounded down is 2305843009213693951, and
    /// times 8 that is 18446744073709551608.
    /// </summary>
    internal unsafe static ulong qo(std.ba* pThis)
    {
        ulong num = 2305843009213693951uL;
        ulong result = ((0uL < num) ? num : 1uL);
        return result;
    }

    /// <summary>
    /// Moves an int iterator by _Off elements through qt and returns it; qr does the same for
    /// doubles through qu.
    /// </summary>
    internal unsafe static std.bc* qp(std.bc* result, long _Off)
    {
        qt((std.ak*)result, _Off);
        std.bc* result2 = result;
        return result2;
    }

    /// <summary>
    /// The iterator is just the address held in its first eight bytes; this writes _Ptr there.
    /// </summary>
    internal unsafe static std.ak* qq(std.ak* pThis, int* _Ptr)
    {
        *(long*)pThis = (long)(_Ptr);
        return pThis;
    }

    internal unsafe static std.bg* qr(std.bg* result, long _Off)
    {
        qu((std.al*)result, _Off);
        std.bg* result2 = result;
        return result2;
    }

    internal unsafe static std.al* qs(std.al* pThis, double* _Ptr)
    {
        *(long*)pThis = (long)(_Ptr);
        return pThis;
    }

    /// <summary>
    /// Advances the stored address by _Off × 4 bytes. For example, _Off = 3 adds 12, and _Off = -1
    /// steps back 4.
    /// </summary>
    internal unsafe static std.ak* qt(std.ak* pThis, long _Off)
    {
        *(long*)pThis += _Off * 4L;
        std.ak* result = pThis;
        return result;
    }

    /// <summary>
    /// Advances by _Off × 8 bytes, one double per step: _Off = 2 adds 16.
    /// </summary>
    internal unsafe static std.al* qu(std.al* pThis, long _Off)
    {
        *(long*)pThis += _Off * 8L;
        std.al* result = pThis;
        return result;
    }

    /// <summary>
    /// Forwards to rl with the container recast as its allocator. rd, ux, vc and zv do the same
    /// through rq, vl, vs and aad.
    /// </summary>
    internal unsafe static int* qy(std.aq* pThis, int* _First, int* _Last, int* _Ptr)
    {
        int* result = rl(_First, _Last, _Ptr, (std.au*)pThis);
        return result;
    }

    /// <summary>
    /// Forwards the range and value pointer to rm. re, uy, vd and zw pass theirs on to rr, vm, vt
    /// and aae.
    /// </summary>
    internal unsafe static void qz(int* _First, int* _Last, int* _Val)
    {
        rm(_First, _Last, _Val);
    }

    internal unsafe static double* rd(std.ap* pThis, double* _First, double* _Last, double* _Ptr)
    {
        double* result = rq(_First, _Last, _Ptr, (std.ba*)pThis);
        return result;
    }

    internal unsafe static void re(double* _First, double* _Last, double* _Val)
    {
        rr(_First, _Last, _Val);
    }

    /// <summary>
    /// Returns a default _Scalar_ptr_iterator_tag; the result depends only on which overload is
    /// chosen, not on the pointers. rj, vh and vq behave the same.
    /// </summary>
    internal unsafe static std._Scalar_ptr_iterator_tag rh(int** _First, int** _Last)
    {
        std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
        return result;
    }

    /// <summary>
    /// Forwards only the start, count and value pointer to rv, leaving out the allocator and both
    /// tags. rk, vi and vw do the same through rw, vx and wc.
    /// </summary>
    internal unsafe static void ri(int* _First, ulong _Count, int* _Val, std.au* _Al, std._Scalar_ptr_iterator_tag _Cat, std._Range_checked_iterator_tag _Checked)
    {
        rv(_First, _Count, _Val);
    }

    internal unsafe static std._Scalar_ptr_iterator_tag rj(double** _First, double** _Last)
    {
        std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static void rk(double* _First, ulong _Count, double* _Val, std.ba* _Al, std._Scalar_ptr_iterator_tag _Cat, std._Range_checked_iterator_tag _Checked)
    {
        rw(_First, _Count, _Val);
    }

    /// <summary>
    /// This four-argument form has an empty body, as do the four-argument rc, ut and vb.
    /// </summary>
    internal unsafe static void qx(int* _First, int* _Last, std.au* _Al, std._Scalar_ptr_iterator_tag _UFirst)
    {
    }

    /// <summary>
    /// Returns result unchanged; rs, sb, sd, vj, vp, wd, wh and aaf do the same.
    /// </summary>
    internal unsafe static std.random_access_iterator_tag* rn(std.random_access_iterator_tag* result, int** _Obj, int** _Other)
    {
        std.random_access_iterator_tag* result2 = result;
        return result2;
    }

    /// <summary>
    /// Returns a default _Undefined_move_tag whatever _First holds. rt, vn and vu match it, while
    /// aag returns a _Swap_move_tag instead.
    /// </summary>
    internal unsafe static std._Undefined_move_tag ro(int** _First)
    {
        std._Undefined_move_tag result = default(std._Undefined_move_tag);
        return result;
    }

    internal unsafe static void rc(double* _First, double* _Last, std.ba* _Al, std._Scalar_ptr_iterator_tag _UFirst)
    {
    }

    internal unsafe static std.random_access_iterator_tag* rs(std.random_access_iterator_tag* result, double** _Obj, double** _Other)
    {
        std.random_access_iterator_tag* result2 = result;
        return result2;
    }

    internal unsafe static std._Undefined_move_tag rt(double** _First)
    {
        std._Undefined_move_tag result = default(std._Undefined_move_tag);
        return result;
    }

    /// <summary>
    /// Forwards to sf without the move and range tags; rz, vy and wa forward to sg, wf and wg.
    /// </summary>
    internal unsafe static int* rx(int* _First, int* _Last, int* _Dest, std.au* _Al, std._Undefined_move_tag _Move, std._Range_checked_iterator_tag _Checked)
    {
        int* result = sf(_First, _Last, _Dest, _Al);
        return result;
    }

    internal unsafe static double* rz(double* _First, double* _Last, double* _Dest, std.ba* _Al, std._Undefined_move_tag _Move, std._Range_checked_iterator_tag _Checked)
    {
        double* result = sg(_First, _Last, _Dest, _Al);
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* sb(std.random_access_iterator_tag* result, int** _Obj)
    {
        std.random_access_iterator_tag* result2 = result;
        return result2;
    }

    internal unsafe static std.random_access_iterator_tag* sd(std.random_access_iterator_tag* result, double** _Obj)
    {
        std.random_access_iterator_tag* result2 = result;
        return result2;
    }

    /// <summary>
    /// Returns _Where unchanged whatever _Size is; aba relies on this to write a value straight
    /// into the slot it is given.
    /// </summary>
    internal unsafe static void* @new(ulong _Size, void* _Where)
    {
        void* result = _Where;
        return result;
    }

    /// <summary>
    /// Calls the three-argument su with a zero byte as the last argument; sw and xz pass 0f and 0.0
    /// in the same way.
    /// </summary>
    internal unsafe static void su(std.at* pThis, ulong _Newsize)
    {
        su(pThis, _Newsize, (byte)0);
    }

    internal unsafe static void sw(std.ar* pThis, ulong _Newsize)
    {
        sw(pThis, _Newsize, 0f);
    }

    /// <summary>
    /// Forwards to tj, whose body is empty.
    /// </summary>
    internal unsafe static void sx(std.az* pThis)
    {
        tj((std.bf*)pThis);
    }

    /// <summary>
    /// Returns the byte-element limit from tp.
    /// </summary>
    internal unsafe static ulong tc(std.at* pThis)
    {
        ulong result = tp((std.ay*)pThis);
        return result;
    }

    /// <summary>
    /// Forwards the byte range and the recast container to the three-argument ut.
    /// </summary>
    internal unsafe static void te(std.at* pThis, byte* _First, byte* _Last)
    {
        ut(_First, _Last, (std.ay*)pThis);
    }

    internal unsafe static void tj(std.bf* pThis)
    {
    }

    internal unsafe static void tk(std.ay* _Al, byte* _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static byte* tl(std.ay* _Al, ulong _Count)
    {
        byte* result = uv(_Count, 0L);
        return result;
    }

    internal unsafe static std.bf* to(std.bf* _StackTop, std.ay* _Al)
    {
        return _StackTop;
    }

    /// <summary>
    /// With 1-byte elements the limit is ulong.MaxValue itself (18446744073709551615), since
    /// multiplying by 1 cannot overflow.
    /// </summary>
    internal unsafe static ulong tp(std.ay* pThis)
    {
        ulong num = ulong.MaxValue;
        ulong result = ((0uL < num) ? num : 1uL);
        return result;
    }

    internal unsafe static ulong tt(std.ar* pThis)
    {
        ulong result = ui((std.aw*)pThis);
        return result;
    }

    internal unsafe static void tv(std.ar* pThis, float* _First, float* _Last)
    {
        vb(_First, _Last, (std.aw*)pThis);
    }

    internal unsafe static void ty(std.aw* _Al, float* _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static float* tz(std.aw* _Al, ulong _Count)
    {
        float* result = vf(_Count, 0L);
        return result;
    }

    /// <summary>
    /// Stores a byte address in the iterator's first eight bytes; ub wraps this for its iterator
    /// type.
    /// </summary>
    internal unsafe static std.an* ua(std.an* pThis, byte* _Ptr)
    {
        *(long*)pThis = (long)(_Ptr);
        return pThis;
    }

    internal unsafe static std.bj* ub(std.bj* result, byte* _Ptr)
    {
        ua((std.an*)result, _Ptr);
        return result;
    }

    /// <summary>
    /// Limit for 4-byte float elements, the same 4611686018427387903 that qn uses.
    /// </summary>
    internal unsafe static ulong ui(std.aw* pThis)
    {
        ulong num = 4611686018427387903uL;
        ulong result = ((0uL < num) ? num : 1uL);
        return result;
    }

    /// <summary>
    /// Inequality test: true when up finds different stored addresses. un and zn do the same over
    /// us and zq.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool uj(std.an* pThis, std.an* _Right)
    {
        return (((!up(pThis, _Right)) ? 1 : 0) != 0);
    }

    /// <summary>
    /// Moves a byte iterator by _Off through uo; um does the same for floats through ur.
    /// </summary>
    internal unsafe static std.bj* uk(std.bj* result, long _Off)
    {
        uo((std.an*)result, _Off);
        std.bj* result2 = result;
        return result2;
    }

    internal unsafe static std.bi* ul(std.bi* result, float* _Ptr)
    {
        uq((std.am*)result, _Ptr);
        return result;
    }

    internal unsafe static std.bi* um(std.bi* result, long _Off)
    {
        ur((std.am*)result, _Off);
        std.bi* result2 = result;
        return result2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool un(std.am* pThis, std.am* _Right)
    {
        return (((!us(pThis, _Right)) ? 1 : 0) != 0);
    }

    /// <summary>
    /// Byte step: adds _Off directly, since each element is one byte.
    /// </summary>
    internal unsafe static std.an* uo(std.an* pThis, long _Off)
    {
        *(long*)pThis += _Off;
        std.an* result = pThis;
        return result;
    }

    /// <summary>
    /// Two iterators are equal exactly when their stored addresses match; nothing else is compared.
    /// us and zq do the same.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool up(std.an* pThis, std.an* _Right)
    {
        return ((*(long*)pThis == *(long*)_Right) ? 1 : 0) != 0;
    }

    internal unsafe static std.am* uq(std.am* pThis, float* _Ptr)
    {
        *(long*)pThis = (long)(_Ptr);
        return pThis;
    }

    /// <summary>
    /// Float step of 4 bytes per element: _Off = 5 adds 20.
    /// </summary>
    internal unsafe static std.am* ur(std.am* pThis, long _Off)
    {
        *(long*)pThis += _Off * 4L;
        std.am* result = pThis;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool us(std.am* pThis, std.am* _Right)
    {
        return ((*(long*)pThis == *(long*)_Right) ? 1 : 0) != 0;
    }

    internal unsafe static byte* ux(std.at* pThis, byte* _First, byte* _Last, byte* _Ptr)
    {
        byte* result = vl(_First, _Last, _Ptr, (std.ay*)pThis);
        return result;
    }

    internal unsafe static void uy(byte* _First, byte* _Last, byte* _Val)
    {
        vm(_First, _Last, _Val);
    }

    internal unsafe static float* vc(std.ar* pThis, float* _First, float* _Last, float* _Ptr)
    {
        float* result = vs(_First, _Last, _Ptr, (std.aw*)pThis);
        return result;
    }

    internal unsafe static void vd(float* _First, float* _Last, float* _Val)
    {
        vt(_First, _Last, _Val);
    }

    internal unsafe static std._Scalar_ptr_iterator_tag vh(byte** _First, byte** _Last)
    {
        std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static void ut(byte* _First, byte* _Last, std.ay* _Al, std._Scalar_ptr_iterator_tag _UFirst)
    {
    }

    internal unsafe static void vi(byte* _First, ulong _Count, byte* _Val, std.ay* _Al, std._Scalar_ptr_iterator_tag _Cat, std._Range_checked_iterator_tag _Checked)
    {
        vx(_First, _Count, _Val);
    }

    internal unsafe static std.random_access_iterator_tag* vj(std.random_access_iterator_tag* result, byte** _Obj, byte** _Other)
    {
        std.random_access_iterator_tag* result2 = result;
        return result2;
    }

    internal unsafe static std._Undefined_move_tag vn(byte** _First)
    {
        std._Undefined_move_tag result = default(std._Undefined_move_tag);
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* vp(std.random_access_iterator_tag* result, float** _Obj, float** _Other)
    {
        std.random_access_iterator_tag* result2 = result;
        return result2;
    }

    internal unsafe static std._Scalar_ptr_iterator_tag vq(float** _First, float** _Last)
    {
        std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static void vb(float* _First, float* _Last, std.aw* _Al, std._Scalar_ptr_iterator_tag _UFirst)
    {
    }

    internal unsafe static std._Undefined_move_tag vu(float** _First)
    {
        std._Undefined_move_tag result = default(std._Undefined_move_tag);
        return result;
    }

    internal unsafe static void vw(float* _First, ulong _Count, float* _Val, std.aw* _Al, std._Scalar_ptr_iterator_tag _Cat, std._Range_checked_iterator_tag _Checked)
    {
        wc(_First, _Count, _Val);
    }

    internal unsafe static byte* vy(byte* _First, byte* _Last, byte* _Dest, std.ay* _Al, std._Undefined_move_tag _Move, std._Range_checked_iterator_tag _Checked)
    {
        byte* result = wf(_First, _Last, _Dest, _Al);
        return result;
    }

    internal unsafe static float* wa(float* _First, float* _Last, float* _Dest, std.aw* _Al, std._Undefined_move_tag _Move, std._Range_checked_iterator_tag _Checked)
    {
        float* result = wg(_First, _Last, _Dest, _Al);
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* wd(std.random_access_iterator_tag* result, byte** _Obj)
    {
        std.random_access_iterator_tag* result2 = result;
        return result2;
    }

    internal unsafe static std.random_access_iterator_tag* wh(std.random_access_iterator_tag* result, float** _Obj)
    {
        std.random_access_iterator_tag* result2 = result;
        return result2;
    }

    internal unsafe static void wo(NAPIFloatMinMax* pThis)
    {
    }

    internal unsafe static void wp(std._Container_base* _First, std._Container_base* _Last)
    {
    }

    internal unsafe static void delete(void* _Ptr, void* _Where)
    {
    }

    /// <summary>
    /// Returns 1 from the try block, and 0 if an exception is caught there.
    /// </summary>
    internal unsafe static byte xc(ScanLineReaderNative* pThis)
    {
        byte result = default(byte);
        try
        {
            result = 1;
        }
        catch (System.Exception)
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Passes a managed string to adc along with os. A null or empty string returns at once, so adc
    /// is never called with empty text.
    /// </summary>
    internal unsafe static void xm(string s, std.o* os)
    {
        if (string.IsNullOrEmpty(s))
        {
            return;
        }
        
        // The string is copied into unmanaged memory using the ANSI code page, and that copy is
        // freed right after adc returns, so adc must not keep the pointer.
        sbyte* ptr = (sbyte*)Marshal.StringToHGlobalAnsi(s).ToPointer();
        adc(os, ptr);
        nint intPtr = new System.IntPtr(ptr);
        Marshal.FreeHGlobal(intPtr);
    }

    /// <summary>
    /// Reports whether any triple of values in pointList, read through aho at indices 0, 3, 6 and
    /// so on below oq's count, has a nonzero component. The loop exits as soon as one is found. For
    /// example, 0,0,0, 0,2,0 stops at index 3 and returns true, while a list of zeros or an empty
    /// list returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool xn(std.ap* pointList)
    {
        int index;
        int num = 0;
        for (index = 0; (ulong)index < oq(pointList) && num < 1; index += 3)
        {
            // A triple counts when any of its three values differs from 0.0. A -0.0 compares equal
            // to 0.0 and does not count, while a NaN does count.
            if (*aho(pointList, (ulong)index) != 0.0 || *aho(pointList, (ulong)(index + 1)) != 0.0 || *aho(pointList, (ulong)(index + 2)) != 0.0)
            {
                num++;
            }
        }

        return ((num >= 1) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Shifts *angle1 by whole turns of 6.2831853 toward angle2 until their absolute difference is
    /// at most 3.14159265, leaving the two angles at most half a turn apart. For example, 7.0
    /// against 0.0 differs by 7.0; one subtraction gives 0.7168147 and the loop stops. Equal angles
    /// skip the loop.
    /// </summary>
    internal unsafe static void xo(double* angle1, double angle2)
    {
        double num = fabs(*angle1 - angle2);
        // The difference is recomputed after each shift; a NaN difference fails this test, so the
        // loop is not entered.
        while (num > 3.14159265)
        {
            if (*angle1 > angle2)
            {
                *angle1 -= 6.2831853;
            }
            else if (*angle1 < angle2)
            {
                *angle1 += 6.2831853;
            }

            num = fabs(*angle1 - angle2);
        }
    }

    /// <summary>
    /// Stores _Val in the wrapper's eight bytes and returns it, giving the value the size type that
    /// ade takes.
    /// </summary>
    internal unsafe static std.o._Size_type_nosscl* xu(std.o._Size_type_nosscl* result, ulong _Val)
    {
        *(long*)result = (long)(_Val);
        return result;
    }

    /// <summary>
    /// Calls the three-argument xz with 0.0 as the last argument.
    /// </summary>
    internal unsafe static void xz(std.ap* pThis, ulong _Newsize)
    {
        xz(pThis, _Newsize, 0.0);
    }

    /// <summary>
    /// Makes the holder point at _Ptr by writing the address into its first eight bytes.
    /// </summary>
    internal unsafe static std.ca* yd(std.ca* result, NamedValuesGuts* _Ptr)
    {
        *(long*)result = (long)(_Ptr);
        return result;
    }

    /// <summary>
    /// Reads the held pointer through yg and leaves the holder as it is.
    /// </summary>
    internal unsafe static NamedValuesGuts* yf(std.ca* pThis)
    {
        NamedValuesGuts* result = yg(pThis);
        return result;
    }

    /// <summary>
    /// Returns the pointer exactly as stored, or null if the holder is empty.
    /// </summary>
    internal unsafe static NamedValuesGuts* yg(std.ca* pThis)
    {
        NamedValuesGuts* result = (NamedValuesGuts*)(*(long*)pThis);
        return result;
    }

    /// <summary>
    /// Hands over the held pointer: it returns the pointer and zeroes the holder. Later yg or yf
    /// calls on the same holder return null, and the caller now owns the pointer.
    /// </summary>
    internal unsafe static NamedValuesGuts* yh(std.ca* result0)
    {
        NamedValuesGuts* result;
        NamedValuesGuts* result2 = (NamedValuesGuts*)(*(long*)result0);
        *(long*)result0 = 0L;
        result = result2;
        return result;
    }

    /// <summary>
    /// Forwards to yn, whose body is empty; yj does the same through yw.
    /// </summary>
    internal unsafe static void yi(std.ax* pThis)
    {
        yn((std.be*)pThis);
    }

    internal unsafe static void yj(std.cc* pThis)
    {
        yw((std.ce*)pThis);
    }

    internal unsafe static std.ay* ph(std.ay* result)
    {
        return result;
    }

    internal unsafe static void yn(std.be* pThis)
    {
    }

    internal unsafe static std.aw* pg(std.aw* result)
    {
        return result;
    }

    internal unsafe static void yw(std.ce* pThis)
    {
    }

    /// <summary>
    /// Returns result unchanged, as does the two-argument yx.
    /// </summary>
    internal unsafe static std.cb* yx(std.cb* result)
    {
        return result;
    }

    [SpecialName]
    internal unsafe static std.cb* yx(std.cb* result, std.cb* param_0)
    {
        return result;
    }

    internal unsafe static std.be* yy(std.be* _StackTop, std.aw* _Al)
    {
        return _StackTop;
    }

    /// <summary>
    /// Returns the 32-byte-element limit from zm.
    /// </summary>
    internal unsafe static ulong zb(std.bz* pThis)
    {
        ulong result = zm((std.cb*)pThis);
        return result;
    }

    /// <summary>
    /// Forwards the range of 32-byte elements and the recast container to zu.
    /// </summary>
    internal unsafe static void zc(std.bz* pThis, std.ap* _First, std.ap* _Last)
    {
        zu(_First, _Last, (std.cb*)pThis);
    }

    internal unsafe static std.ce* zf(std.ce* _StackTop, std.cb* _Al)
    {
        return _StackTop;
    }

    internal unsafe static void zg(std.cb* _Al, std.ap* _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static std.ap* zh(std.cb* _Al, ulong _Count)
    {
        std.ap* result = zy(_Count, 0L);
        return result;
    }

    /// <summary>
    /// Points an iterator over 32-byte elements at _Ptr through zp.
    /// </summary>
    internal unsafe static std.cd* zi(std.cd* result, std.ap* _Ptr)
    {
        zp((std.bx*)result, _Ptr);
        return result;
    }

    /// <summary>
    /// Distance for 32-byte elements, shifting right by 5: addresses 64 bytes apart give 2
    /// elements.
    /// </summary>
    internal unsafe static long zk(std.bx* pThis, std.bx* _Right)
    {
        long result = *(long*)pThis - *(long*)_Right >> 5;
        return result;
    }

    /// <summary>
    /// ulong.MaxValue / 32 rounded down is 576460752303423487; times 32 that stays within a ulong.
    /// </summary>
    internal unsafe static ulong zm(std.cb* pThis)
    {
        ulong num = 576460752303423487uL;
        ulong result = ((0uL < num) ? num : 1uL);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool zn(std.al* pThis, std.al* _Right)
    {
        return (((!zq(pThis, _Right)) ? 1 : 0) != 0);
    }

    /// <summary>
    /// Moves an iterator over 32-byte elements by _Off through zr.
    /// </summary>
    internal unsafe static std.cd* zo(std.cd* result, long _Off)
    {
        zr((std.bx*)result, _Off);
        std.cd* result2 = result;
        return result2;
    }

    internal unsafe static std.bx* zp(std.bx* pThis, std.ap* _Ptr)
    {
        *(long*)pThis = (long)(_Ptr);
        return pThis;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool zq(std.al* pThis, std.al* _Right)
    {
        return ((*(long*)pThis == *(long*)_Right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Advances by 32 bytes per element: _Off = 2 adds 64.
    /// </summary>
    internal unsafe static std.bx* zr(std.bx* pThis, long _Off)
    {
        *(long*)pThis += _Off * 32L;
        std.bx* result = pThis;
        return result;
    }

    internal unsafe static std.ap* zv(std.bz* pThis, std.ap* _First, std.ap* _Last, std.ap* _Ptr)
    {
        std.ap* result = aad(_First, _Last, _Ptr, (std.cb*)pThis);
        return result;
    }

    internal unsafe static void zw(std.ap* _First, std.ap* _Last, std.ap* _Val)
    {
        aae(_First, _Last, _Val);
    }

    /// <summary>
    /// Takes its iterators by value and forwards them, with the destination and the recast
    /// allocator, to aai.
    /// </summary>
    internal unsafe static double* zz(std.ap* pThis, std.al _First, std.al _Last, double* _Ptr)
    {
        double* result = aai(_First, _Last, _Ptr, (std.ba*)pThis);
        return result;
    }

    /// <summary>
    /// Returns a default _Nonscalar_ptr_iterator_tag whatever the arguments hold; aap does the
    /// same.
    /// </summary>
    internal unsafe static std._Nonscalar_ptr_iterator_tag aaa(std.ap** _First, std.ap** _Last)
    {
        std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* aaf(std.random_access_iterator_tag* result, std.ap** _Obj, std.ap** _Other)
    {
        std.random_access_iterator_tag* result2 = result;
        return result2;
    }

    internal unsafe static std._Swap_move_tag aag(std.ap** _First)
    {
        std._Swap_move_tag result = default(std._Swap_move_tag);
        return result;
    }

    /// <summary>
    /// Forwards the slot and value to aas; aal forwards its slot to aat, and aao reaches abc
    /// through aaz.
    /// </summary>
    internal unsafe static void aak(std.cb* _Al, std.ap* _Ptr, std.ap* _Val)
    {
        aas(_Ptr, _Val);
    }

    internal unsafe static void aal(std.cb* _Al, std.ap* _Ptr)
    {
        aat(_Ptr);
    }

    internal unsafe static void aao(std.ap* _Left, std.ap* _Right)
    {
        aaz(_Left, _Right);
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag aap(std.al* _First, double** _Last)
    {
        std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
        return result;
    }

    /// <summary>
    /// Forwards to sg, the same target that rz uses.
    /// </summary>
    internal unsafe static double* aar(std.ap* pThis, double* _First, double* _Last, double* _Ptr)
    {
        double* result = sg(_First, _Last, _Ptr, (std.ba*)pThis);
        return result;
    }

    /// <summary>
    /// Runs aau with flags 0, so op is applied but the memory is not freed.
    /// </summary>
    internal unsafe static void aat(std.ap* _Ptr)
    {
        aau(_Ptr, 0u);
    }

    /// <summary>
    /// Calls op on _Ptr, then frees it through delete only when bit 0 of _Flags is set, and returns
    /// the address either way. For example, flags 1 runs op and frees, while flags 0 or 2 only run
    /// op. After a freeing call, the returned address must not be dereferenced.
    /// </summary>
    internal unsafe static void* aau(std.ap* _Ptr, uint _Flags)
    {
        op(_Ptr);
        if ((_Flags & 1u) != 0)
        {
            delete((void*)_Ptr);
        }

        void* result = _Ptr;
        return result;
    }

    /// <summary>
    /// Forwards to aba; aaw forwards to abb, whose body is empty.
    /// </summary>
    internal unsafe static void aav(std.ba* _Al, double* _Ptr, double* _Val)
    {
        aba(_Ptr, _Val);
    }

    internal unsafe static void aaw(std.ba* _Al, double* _Ptr)
    {
        abb(_Ptr);
    }

    /// <summary>
    /// Reads the iterator's stored address as a double pointer.
    /// </summary>
    internal unsafe static double* aax(std.al* pThis)
    {
        double* result = (double*)(*(long*)pThis);
        return result;
    }

    /// <summary>
    /// Pre-increment: moves the stored address forward 8 bytes, one double, and returns the same
    /// iterator.
    /// </summary>
    internal unsafe static std.al* aay(std.al* pThis)
    {
        *(long*)pThis = *(long*)pThis + 8;
        std.al* result = pThis;
        return result;
    }

    internal unsafe static void aaz(std.ap* _Left, std.ap* _Right)
    {
        abc(_Left, _Right);
    }

    internal unsafe static void aba(double* _Ptr, double* _Val)
    {
        double* ptr;
        double* result = (ptr = (double*)@new(8uL, _Ptr));
        if (ptr != null)
        {
            *result = *_Val;
            result = ptr;
        }
        else
        {
            result = null;
        }
    }

    internal unsafe static void abb(double* _Ptr)
    {
    }

    /// <summary>
    /// Returns true whatever allocators are passed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool abd(std.ba* _Left, std.ba* _Right)
    {
        bool result = true;
        return result;
    }

    /// <summary>
    /// Swaps the double pointers held at _Left and _Right. When both arguments are the same
    /// location, the swap is skipped.
    /// </summary>
    internal unsafe static void abe(double** _Left, double** _Right)
    {
        if (_Left != _Right)
        {
            double* ptr = *_Left;
            *_Left = *_Right;
            *_Right = ptr;
        }
    }
}
