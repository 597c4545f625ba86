internal static unsafe partial class ModuleSupport
{
    /// <summary>
    /// FixedAddressValueType keeps this static at one address for its whole lifetime, so a native
    /// pointer to it stays valid; every field below carries the same attribute for the same reason.
    /// ResetVtablesProgress writes the default value back here.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static LGSPCEASE.A vtablesProgress;

    /// <summary>
    /// Cleared to false by ResetIsDefaultDomain; no other method in this class writes it.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool isDefaultDomain;

    /// <summary>
    /// Returned to its default value by ResetNativeProgress.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static LGSPCEASE.A nativeProgress;

    /// <summary>
    /// Returned to its default value by ResetPerProcessProgress.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static LGSPCEASE.A perProcessProgress;

    /// <summary>
    /// One-shot guard for DomainUnload. The first caller swaps 0 for 1 with Interlocked.Exchange
    /// and runs the teardown, and every later caller gets 1 back and does nothing.
    /// ResetUninitialized sets it back to 0, so the guard can fire again.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int uninitialized;

    /// <summary>
    /// While this is 0, DomainUnload skips its teardown without touching the uninitialized guard,
    /// because the &amp;&amp; stops before the Exchange. ResetInitialized sets it to 0.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int initialized;

    /// <summary>
    /// Returned to its default value by ResetPerAppDomainProgress.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static LGSPCEASE.A perAppDomainProgress;

    /// <summary>
    /// Entry capacity of the exit list. InitializeExitList sets it to 32 alongside a 256-byte
    /// block, which gives 256 / 32 = 8 bytes per entry.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong exitListCapacity;

    /// <summary>
    /// Holds the value returned by EncodePointer for the Marshal.AllocHGlobal block, not the raw
    /// block address. It is typed as a pointer to parameterless static function pointers.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* exitList;

    /// <summary>
    /// InitializeExitList sets this equal to exitList, so the cursor and the base start at the same
    /// encoded value.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* exitListCursor;

    /// <summary>
    /// Counts the holders of the shared lock object. AddLockReference increments it, and
    /// ReleaseLockReference and RemoveLockReference decrement it and call Z when it reaches exactly
    /// 0.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int lockReferenceCount;

    /// <summary>
    /// Raw pointer form of a GCHandle. GetLockHandle turns a non-null value back into a GCHandle
    /// with GCHandle.FromIntPtr. InitializeLock and AddLockReference set it to null before they
    /// call A.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* lockHandle;

    /// <summary>
    /// This native entry has no DllImport. MethodImplOptions.Unmanaged marks the body as unmanaged
    /// code, and PreserveSig keeps the signature exactly as declared, so the raw pointer comes back
    /// unchanged. SuppressUnmanagedCodeSecurity, here and on every declaration below, skips the
    /// runtime's stack walk for unmanaged-code permission on each call.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* GetNativeContext();

    /// <summary>
    /// With Cdecl the caller removes the arguments from the stack after the call. SetLastError=true
    /// makes the marshaler save the native error code, so Marshal.GetLastWin32Error can read it
    /// afterwards. Every DllImport declaration in this class uses these same two settings.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void NativeExit(int code);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void NativeInitialize();

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void NativeSetMode(uint mode);

    /// <summary>
    /// Initialize calls this from its catch with the text now in the GCHandle slot and the caught
    /// exception. The message therefore names the last stage that stored one before the failure.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string message, global::System.Exception innerException);

    /// <summary>
    /// Same as the overload above, but with no inner exception to attach.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string message);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void NativeStartup();

    /// <summary>
    /// Cleanup calls this when the teardown itself throws. It passes the failure that started the
    /// cleanup first and the teardown failure second, so neither one is lost.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ThrowNestedModuleLoadException(global::System.Exception innerException, global::System.Exception nestedException);

    /// <summary>
    /// InitializeUninitializer passes a new EventHandler that wraps DomainUnload to this method.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void RegisterModuleUninitializer(global::System.EventHandler handler);

    /// <summary>
    /// UninitializeDefaultDomain calls this only while ar is set. Right after the call it resets FR
    /// to default and clears ar.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void NativeCleanup();

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void NativeFinalize();

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEE1.A* Construct(LGSPCEE1.A* target);

    /// <summary>
    /// Construct, CopyAssign, MoveAssign and Destroy in this class all take the object's address as
    /// the first argument, so the caller supplies the storage. The pointer-returning overloads give
    /// back that same pointer type, which lets calls be chained.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEAP* CopyAssign(LGSPCEAP* target, LGSPCEAP* source);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Destroy(LGSPCEAP* target);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetChars(LGSPCEAP* source);

    /// <summary>
    /// Counterpart of Free. Both managed DeleteInstance methods and both Deallocate methods release
    /// memory through Free.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* Allocate(ulong size);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Free(void* memory);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeArray(void* memory);

    /// <summary>
    /// DeleteExitNodes takes lock id 0 here and releases the same id through UnlockNative in a
    /// finally block, so the two calls always run as a pair on one id.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void LockNative(int lockId);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void UnlockNative(int lockId);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEAA4* CopyAssign(LGSPCEAA4* target, LGSPCEAA4* source);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Destroy(LGSPCEAA4* target);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void OnExitRegistrationFailed();

    /// <summary>
    /// Both exit-list initializers store the result of this call, not the raw AllocHGlobal address.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* EncodePointer(void* pointer);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DecodePointer(void* pointer);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* GetEncodedNull();

    /// <summary>
    /// The table is passed by address; the int result comes back as the native code returns it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InitializeTable(LGSPCEAFM* table);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEAP* AssignChars(LGSPCEAP* target, sbyte* text);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int GetNativeState();

    /// <summary>
    /// RegisterAtExit treats any nonzero result as a failure and reports it through
    /// OnExitRegistrationFailed.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegisterExitCallback(void* callback);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void NativeInvoke(void* target, LGSPCEAPZ* argument);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void NativeRelease(void* target, int value);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int NativeDispatch(void* first, void* second, int value, void* third);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void NativeAbort();

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int NativeCompare(void* first, void* second);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEAA4* Construct(LGSPCEAA4* target, sbyte** message);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEAA4* Construct(LGSPCEAA4* target);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetMessage(LGSPCEAA4* source);

    /// <summary>
    /// The destination size is passed separately from the byte count, so the callee receives both
    /// the room available and the amount to copy.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CopyMemory(void* destination, ulong destinationSize, void* source, ulong count);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEAP* Construct(LGSPCEAP* target);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEAP* MoveAssign(LGSPCEAP* target, LGSPCEAP* source);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEAP* Append(LGSPCEAP* target, LGSPCEAP* source);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEAP* AppendChars(LGSPCEAP* target, sbyte* text);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEL4* CopyAssign(LGSPCEL4* target, LGSPCEL4* source);

    /// <summary>
    /// MarshalAs(UnmanagedType.U1) marshals this bool return as a single byte instead of the
    /// default four-byte bool. Other bool returns and bool parameters in this class carry the same
    /// attribute.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool EqualsChars(LGSPCEAP* source, sbyte* text);

    /// <summary>
    /// This and the PreserveSig-only declarations that follow have no DllImport and so no
    /// SetLastError capture. Their results pass back exactly as the native signature defines them.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEYB* Construct(LGSPCEYB* target);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEYB* Construct(LGSPCEYB* target, int value);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetValue(LGSPCEYB* target, int value);

    /// <summary>
    /// Stores value at position index in the object at target. Construct(LGSPCEAOO*) and
    /// Destroy(LGSPCEAOO*) below set up and tear down such objects through the LGSPCENE overloads.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetValue(LGSPCEAOO* target, int index, LGSPCEYB* value);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetChars(LGSPCEMU* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool EqualsChars(LGSPCEMU* source, sbyte* text);

    /// <summary>
    /// This DeleteInstance is native. The managed DeleteInstance overloads further down show the
    /// flag rule they apply for their own types.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DeleteInstance(LGSPCEMU* target, uint flags);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetChars(LGSPCEH3* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool EqualsChars(LGSPCEH3* source, sbyte* text);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEVD* Construct(LGSPCEVD* target);

    /// <summary>
    /// The trailing bool is marshaled as one byte because of its U1attribute; path and options are
    /// passed by address.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEALE* Construct(LGSPCEALE* target, LGSPCEDF* path, LGSPCEAOO* options, int mode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool flag);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Destroy(LGSPCEALE* target);

    /// <summary>
    /// Both results come back through the two pointers, so the caller must pass the addresses of
    /// writable floats.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GetRange(LGSPCEALE* source, float* minimum, float* maximum);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetFirstValue(LGSPCEALE* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetSecondValue(LGSPCEALE* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DeleteInstance(LGSPCEH3* target, uint flags);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetFlag(LGSPCEALE* target, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool flag);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetValueAt(LGSPCEALE* source, int index);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool HasValueAt(LGSPCEALE* source, int index);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool IsValid(LGSPCEALE* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetThirdValue(LGSPCEALE* source);

    /// <summary>
    /// The callee writes addresses into the caller's float* and byte* variables through these four
    /// double pointers. Under PreserveSig the int result comes back unchanged.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetBuffers(LGSPCEALE* source, float** first, float** second, byte** third, byte** fourth);

    /// <summary>
    /// Takes a starting offset and returns a ulong position within the LGSPCEAP object.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ulong Find(LGSPCEAP* source, sbyte* text, ulong offset);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEDF* Construct(LGSPCEDF* target);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Destroy(LGSPCEDF* target);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEDF* CopyAssign(LGSPCEDF* target, LGSPCEDF* source);

    /// <summary>
    /// Construct(LGSPCEAOO*) reaches this method by treating its address as an LGSPCENE.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCENE* Construct(LGSPCENE* target);

    /// <summary>
    /// This is the last step of the Destroy chain LGSPCEAOO -&gt; LGSPCENE -&gt; LGSPCEDW.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Destroy(LGSPCEDW* target);

    /// <summary>
    /// This is the last step of the Destroy chain LGSPCEFR -&gt; LGSPCEU7 -&gt; LGSPCEPZ -&gt;
    /// LGSPCEBK -&gt; LGSPCEAQK.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Destroy(LGSPCEAQK* target);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCENC* CopyAssign(LGSPCENC* target, LGSPCENC* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEAHN* CopyAssign(LGSPCEAHN* target, LGSPCEAHN* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEUC* CopyAssign(LGSPCEUC* target, LGSPCEUC* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEAE* CopyAssign(LGSPCEAE* target, LGSPCEAE* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEHW* CopyAssign(LGSPCEHW* target, LGSPCEHW* source);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double NativeMathPrimary(double value);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEH3* Construct(LGSPCEH3* target);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Destroy(LGSPCEH3* target);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetValue(LGSPCEH3* target, double* value);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CopyFrom(LGSPCEH3* target, LGSPCEH3* source);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool IsEmpty(LGSPCEH3* source);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEH3* CopyAssign(LGSPCEH3* target, LGSPCEH3* source);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEKX* Construct(LGSPCEKX* target, LGSPCEUE* source);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe double GetDouble(LGSPCEUE* source, int index, double defaultValue);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetInt(LGSPCEUE* source, int index, int defaultValue);

    /// <summary>
    /// The default is supplied as an LGSPCEAP object, while the result is a raw sbyte* string
    /// pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetString(LGSPCEUE* source, int index, LGSPCEAP* defaultValue);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int FormatChars(sbyte* destination, sbyte* format, sbyte* argument);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CompareChars(sbyte* first, sbyte* second);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEVH* Resolve(LGSPCEABQ* source, LGSPCEVH* result, LGSPCEL9* key);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCETI* Open(LGSPCEDF* path, int mode, LGSPCEAIL* options);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe double GetDouble(LGSPCETI* source, LGSPCEL9* key);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool IsValid(LGSPCETI* source);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetInt(LGSPCETI* source, int index, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool flag);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEUE* GetEntries(LGSPCETI* source);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetSecondValue(LGSPCETI* source);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetFirstValue(LGSPCETI* source);

    /// <summary>
    /// This is the double-precision counterpart of the float GetRange above. The caller passes two
    /// writable double addresses.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GetRange(LGSPCETI* source, double* minimum, double* maximum);

    /// <summary>
    /// The three int results come back through the pointers, and the one-byte bool reports the
    /// outcome.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool TryGetValues(LGSPCETI* source, int* first, int* second, int* third);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Fill(LGSPCETI* source, LGSPCEKX* target);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool TryGet(LGSPCEUE* source, LGSPCEH3* result);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEM1* Construct(LGSPCEM1* target);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Destroy(LGSPCEM1* target);

    /// <summary>
    /// Returns an LGSPCEM1.B by value. The bool flag is marshaled as one byte.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEM1.B Evaluate(LGSPCEM1* target, LGSPCEUE* entries, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool flag, double value, int count);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double NativeMathSecondary(double value);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* CopyBytes(void* destination, void* source, ulong count);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool HasData(LGSPCEALE* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetFourthValue(LGSPCEALE* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool IsOpen(LGSPCEALE* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool IsAtEnd(LGSPCEALE* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe double* GetDoubles(LGSPCEALE* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetName(LGSPCEALE* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetDescription(LGSPCEALE* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool IsReady(LGSPCEALE* source);

    /// <summary>
    /// AssignString passes this a null-terminated UTF-16 buffer from Marshal.StringToHGlobalUni and
    /// frees that buffer as soon as this returns, so the callee must copy the characters rather
    /// than keep the pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEDF* AssignWide(LGSPCEDF* target, ushort* text);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe LGSPCEASH* OpenNative(sbyte* name);

    /// <summary>
    /// The buffer length is passed as an int next to the buffer pointer; the int result comes back
    /// unchanged.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReadWide(LGSPCEASH* source, uint flags, ushort* buffer, int length);

    /// <summary>
    /// Only uint.MaxValue in FU makes this false. Every other value gives true, including 0 and 1,
    /// which the next two methods test.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInDllMain()
    {
        return FU != uint.MaxValue;
    }

    /// <summary>
    /// True only when FU equals 1; any such value also makes IsInDllMain true.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInProcessAttach()
    {
        return FU == 1u;
    }

    /// <summary>
    /// True only when FU equals 0.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInProcessDetach()
    {
        return FU == 0u;
    }

    /// <summary>
    /// Same test as IsInDllMain, applied to FO instead: any value other than uint.MaxValue gives
    /// true.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInRuntimeInitialization()
    {
        return FO != uint.MaxValue;
    }

    /// <summary>
    /// Returns false only when FU is 0 or 1 while FO is uint.MaxValue. Traces: FU = uint.MaxValue
    /// returns true at the first check; FU = 1 with FO = 3 returns true at the second; FU = 1 with
    /// FO = uint.MaxValue reaches the last line and gives false; FU = 2 with FO = uint.MaxValue
    /// gives true.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsSafeForManagedCode()
    {
        // While FU holds uint.MaxValue, no further check runs.
        if (!IsInDllMain())
        {
            return true;
        }

        // A FO other than uint.MaxValue overrides the attach and detach checks below.
        if (IsInRuntimeInitialization())
        {
            return true;
        }

        // Only FU codes 1 and 0 are refused at this point; any other code passes.
        return !IsInProcessAttach() && !IsInProcessDetach();
    }

    /// <summary>
    /// Ignores cookie and always returns 0. Its void* -&gt; int shape matches
    /// UninitializeDefaultDomain. KeepAlive receives a freshly boxed constant, so the call keeps no
    /// caller object alive.
    /// </summary>
    internal static unsafe int DoNothing(void* cookie)
    {
        global::System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        // && binds tighter than ||, so this reads (AQ() && !af) || (AP() && !ai && FR == default),
        // and the second clause is evaluated only when the first is false.
        // UninitializeDefaultDomain clears af and ai, and resets FR when ar was set, which can
        // make this true again.
        return AQ() && !af || AP() && !ai && FR == default(LGSPCEHV);
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NeedsUninitialization()
    {
        // Returns ah unchanged.
        return ah;
    }

    internal static void ResetInitialized()
    {
        // Once this is 0, DomainUnload skips its teardown until initialized is set to a nonzero
        // value again.
        initialized = 0;
    }

    internal static void ResetUninitialized()
    {
        // Re-arms the one-shot guard in DomainUnload, so its next qualifying call runs the
        // teardown again.
        uninitialized = 0;
    }

    internal static void ResetIsDefaultDomain()
    {
        // Sets isDefaultDomain to false.
        isDefaultDomain = false;
    }

    internal static void ResetVtablesProgress()
    {
        // Writes the default value of LGSPCEASE.A in place at the field's fixed address.
        vtablesProgress = default;
    }

    internal static void ResetPerProcessProgress()
    {
        // Writes the default value of LGSPCEASE.A in place.
        perProcessProgress = default;
    }

    internal static void ResetPerAppDomainProgress()
    {
        // Writes the default value of LGSPCEASE.A in place.
        perAppDomainProgress = default;
    }

    internal static void ResetNativeProgress()
    {
        // Writes the default value of LGSPCEASE.A in place.
        nativeProgress = default;
    }

    /// <summary>
    /// Stores a stage-specific failure message in the GCHandle slot behind support, then calls AM.
    /// Because the message is stored first, a catch that reads the slot with GetString, as
    /// Initialize's does, reports this stage if AM throws. support must already hold a live handle
    /// from Construct, or Assign cannot set the target.
    /// </summary>
    internal static unsafe void InitializeDefaultDomain(LGSPCEADW* support)
    {
        Assign((LGSPCEAFH*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        AM();
    }

    /// <summary>
    /// Follows the same order: the stage message goes into the slot first, then DomainUnload is
    /// handed to RegisterModuleUninitializer. If the handler is later invoked more than once, the
    /// uninitialized guard inside DomainUnload lets only one of those calls do the teardown.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void InitializeUninitializer(LGSPCEADW* support)
    {
        Assign((LGSPCEAFH*)support, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new global::System.EventHandler(DomainUnload));
    }

    /// <summary>
    /// Thin wrapper around M. Cleanup reaches M through this method, while DomainUnload calls M
    /// directly.
    /// </summary>
    internal static void UninitializeAppDomain()
    {
        M();
    }

    /// <summary>
    /// Tears down in a fixed order and always returns 0; cookie is not read. The void* -&gt; int
    /// signature matches DoNothing.
    /// </summary>
    internal static unsafe int UninitializeDefaultDomain(void* cookie)
    {
        // P runs before any flag is cleared, so at that moment af, ar and ai still hold their
        // earlier values.
        P();
        af = false;
        // Native cleanup runs only while ar is set. FR then returns to default and ar is cleared,
        // so a repeated call skips this block.
        if (ar)
        {
            NativeCleanup();
            FR = default;
            ar = false;
        }

        // ai is cleared last, after the native cleanup. Together with af = false above, this can
        // make NeedsInitialization report true again.
        ai = false;
        return 0;
    }

    /// <summary>
    /// Unload handler with a one-shot guard. ReliabilityContract declares that the method will not
    /// corrupt state and will succeed, and PrePrepareMethod marks it for preparation ahead of time,
    /// so it can run inside a constrained execution region without failing on JIT compilation.
    /// </summary>
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    [global::System.Runtime.ConstrainedExecution.PrePrepareMethod]
    internal static void DomainUnload(object sender, global::System.EventArgs e)
    {
        // The && short-circuits: while initialized is 0 the Exchange never runs, so the guard
        // stays available for a later call. Otherwise only the caller that gets 0 back from
        // Exchange goes on.
        if (initialized != 0 && global::System.Threading.Interlocked.Exchange(ref uninitialized, 1) == 0)
        {
            // The decrement happens before M, so the last-domain decision is fixed before any
            // teardown. Example: aj at 1 drops to 0, isLastDomain is true and AD runs after M; aj
            // at 2 drops to 1 and AD is skipped.
            bool isLastDomain = global::System.Threading.Interlocked.Decrement(ref aj) == 0;
            M();
            if (isLastDomain)
            {
                // For the last domain, AD runs strictly after M.
                AD();
            }
        }
    }

    /// <summary>
    /// Failure path of Initialize. It undoes the aj increment Initialize made, runs the
    /// per-appdomain teardown, and calls AD for the last domain, in the same order as DomainUnload
    /// but without the uninitialized guard. It carries the same constrained-execution attributes as
    /// DomainUnload.
    /// </summary>
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Cleanup(LGSPCEADW* support, global::System.Exception innerException)
    {
        try
        {
            // As in DomainUnload, the count is read before UninitializeAppDomain runs. Example: aj
            // at 1 becomes 0, so AD follows the teardown.
            bool isLastDomain = global::System.Threading.Interlocked.Decrement(ref aj) == 0;
            UninitializeAppDomain();
            if (isLastDomain)
            {
                AD();
            }
        }
        catch (global::System.Exception nestedException)
        {
            // A teardown failure must not hide the original one, so both go to
            // ThrowNestedModuleLoadException, innerException first.
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
    }

    /// <summary>
    /// Load entry point. It stores the generic failure message, counts this domain in aj, then runs
    /// D. On any exception it undoes the count through Cleanup and rethrows through
    /// ThrowModuleLoadException with whatever text the slot holds at that moment. A later stage may
    /// have replaced that text with its own message.
    /// </summary>
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Initialize(LGSPCEADW* support)
    {
        // Records whether aj was actually incremented, so the catch undoes only an increment that
        // happened.
        bool domainCounted = false;
        // PrepareConstrainedRegions marks the following try as a constrained execution region and
        // asks the runtime to prepare its catch and finally code ahead of time.
        global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            Assign((LGSPCEAFH*)support, "The C++ module failed to load.\n");
            global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            // The empty try with the work in its finally keeps the increment and domainCounted =
            // true together, since a thread abort is not delivered in the middle of a finally
            // block.
            try
            {
            }
            finally
            {
                global::System.Threading.Interlocked.Increment(ref aj);
                domainCounted = true;
            }

            // D runs after aj has been incremented. Example: aj goes from 0 to 1, D throws,
            // Cleanup brings aj back to 0, sees the last domain and runs AD.
            D(support);
        }
        catch (global::System.Exception exception)
        {
            // If Assign threw before the increment, domainCounted is still false and Cleanup is
            // skipped, so aj is not decremented below its earlier value.
            if (domainCounted)
            {
                Cleanup(support, exception);
            }

            // GetString reads the slot's current text. A stage that called Assign later, such as
            // InitializeDefaultDomain or InitializeUninitializer, has replaced the generic message
            // with its own.
            ThrowModuleLoadException(GetString((LGSPCEAFH*)support), exception);
        }
    }

    /// <summary>
    /// Treats support as a GCHandle slot and constructs it, then returns the same pointer so calls
    /// can be chained.
    /// </summary>
    internal static unsafe LGSPCEADW* Construct(LGSPCEADW* support)
    {
        Construct((LGSPCEAFH*)support);
        return support;
    }

    /// <summary>
    /// Frees the GCHandle behind support; each Construct must be paired with exactly one Destroy.
    /// </summary>
    internal static unsafe void Destroy(LGSPCEADW* support)
    {
        Destroy((LGSPCEAFH*)support);
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its IntPtr in the first eight
    /// bytes of the slot, so the slot must be at least 8 bytes long. Assign and GetString look up
    /// this handle, and it stays allocated until Destroy frees it.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe LGSPCEAFH* Construct(LGSPCEAFH* handleSlot)
    {
        global::System.IntPtr handle = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)handleSlot = (long)handle;
        return handleSlot;
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Destroy(LGSPCEAFH* handleSlot)
    {
        // Rebuilds the GCHandle from the stored 64-bit value, frees it, and then zeroes the slot.
        // Assign and GetString need a live handle, so neither may run on a slot after this.
        global::System.Runtime.InteropServices.GCHandle handle = (global::System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)handleSlot);
        handle.Free();
        *(long*)handleSlot = 0L;
    }

    /// <summary>
    /// Replaces the handle's target with value, which keeps the string reachable through the handle
    /// after the caller drops its own reference. Returns the slot for chaining.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe LGSPCEAFH* Assign(LGSPCEAFH* handleSlot, string value)
    {
        global::System.Runtime.InteropServices.GCHandle handle = (global::System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)handleSlot);
        handle.Target = value;
        return handleSlot;
    }

    /// <summary>
    /// Reads the target back as a string. A slot that was constructed but never assigned returns
    /// null, because Construct allocated the handle with a null target.
    /// </summary>
    internal static unsafe string GetString(LGSPCEAFH* handleSlot)
    {
        global::System.Runtime.InteropServices.GCHandle handle = (global::System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)handleSlot);
        return (string)handle.Target;
    }

    /// <summary>
    /// Copy assignment with an empty body: no bytes move, and target comes back unchanged.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe LGSPCETL* Assign(LGSPCETL* target, LGSPCETL* source)
    {
        return target;
    }

    /// <summary>
    /// Passes the function pointer to RegisterExitCallback as void*. Zero counts as success; any
    /// other value triggers OnExitRegistrationFailed, and the code itself is not kept.
    /// </summary>
    internal static unsafe void RegisterAtExit(delegate*<void> callback)
    {
        if (RegisterExitCallback((void*)callback) != 0)
        {
            OnExitRegistrationFailed();
        }
    }

    /// <summary>
    /// Deletes every node of the chain headed by GD while holding native lock 0. GD is null when
    /// the method returns normally.
    /// </summary>
    internal static unsafe void DeleteExitNodes()
    {
        LGSPCEAPW* node;
        int lockId;
        bool locked = false;
        lockId = 0;
        // Marks the outer try as a constrained region so that its finally, which releases the
        // lock, is prepared ahead of time.
        global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            // The lock is taken in the finally of an empty try, as in Initialize, so acquiring the
            // lock and setting locked cannot be separated.
            try
            {
            }
            finally
            {
                LockNative(lockId);
                locked = true;
            }

            // The loop treats GD as the head of a singly linked chain whose first pointer-sized
            // field is the link to the next node. GD advances before the node is deleted because
            // DeleteInstance with flag 1 frees the node, after which its link could no longer be
            // read.
            while (GD != null)
            {
                node = GD;
                GD = *(LGSPCEAPW**)GD;
                DeleteInstance(node, 1u);
            }
        }
        finally
        {
            // Unlocks only when the lock was acquired, so an exception thrown before LockNative
            // returned does not release lock 0, which this call never held.
            if (locked)
            {
                UnlockNative(lockId);
            }
        }
    }

    /// <summary>
    /// Bit 0 of flags decides whether the node is freed after A runs on it. Flags 1 runs A and then
    /// Free; flags 0 runs only A. The pointer is returned either way, so with bit 0 set the caller
    /// receives an address that has just been freed and must not use it.
    /// </summary>
    internal static unsafe void* DeleteInstance(LGSPCEAPW* node, uint flags)
    {
        A(node);
        if ((flags & 1u) != 0u)
        {
            Free((void*)node);
        }

        return (void*)node;
    }

    /// <summary>
    /// Copy assignment with an empty body: no bytes move, and target comes back unchanged.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe LGSPCEAAB* Assign(LGSPCEAAB* target, LGSPCEAAB* source)
    {
        return target;
    }

    /// <summary>
    /// Returns the GCHandle rebuilt from lockHandle, boxed as a ValueType so that null can mean no
    /// handle is stored.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe global::System.ValueType GetLockHandle()
    {
        if (lockHandle != null)
        {
            return global::System.Runtime.InteropServices.GCHandle.FromIntPtr(new global::System.IntPtr(lockHandle));
        }

        return null;
    }

    /// <summary>
    /// lockHandle is set to null before lockObject goes to A.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void InitializeLock(object lockObject)
    {
        lockHandle = null;
        A(lockObject);
    }

    /// <summary>
    /// True exactly when AA returns a non-null object. EnterLock, ExitLock and both Try variants
    /// pass that same AA result to Monitor.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        return AA() != null;
    }

    /// <summary>
    /// Creates the lock object on first use and counts the reference. Trace: with no lock, a new
    /// object goes to A, the count is reset to 0 and then raised to 1; a second call finds the lock
    /// and raises the count to 2.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void AddLockReference()
    {
        if (!IsLockInitialized())
        {
            object lockObject = new object();
            lockHandle = null;
            A(lockObject);
            // The reset comes before the increment below, so a stale count left from an earlier
            // lock does not carry over.
            lockReferenceCount = 0;
        }

        lockReferenceCount = lockReferenceCount + 1;
    }

    /// <summary>
    /// Decrements the count and calls Z exactly when it reaches 0. At 1 the count goes to 0 and Z
    /// runs; at 2 it goes to 1 and nothing more happens. A call at 0 takes the count to -1, and Z
    /// does not run.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLockReference()
    {
        lockReferenceCount = lockReferenceCount - 1;
        if (lockReferenceCount == 0)
        {
            Z();
        }
    }

    /// <summary>
    /// Monitor.Enter throws ArgumentNullException for null, so this needs AA to return a lock
    /// object. TryEnterLock is the variant that checks first.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static void EnterLock()
    {
        global::System.Threading.Monitor.Enter(AA());
    }

    /// <summary>
    /// Must follow an EnterLock on the same thread, because Monitor.Exit throws
    /// SynchronizationLockException when the calling thread does not own the lock.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static void ExitLock()
    {
        global::System.Threading.Monitor.Exit(AA());
    }

    /// <summary>
    /// When the lock exists, this blocks in Monitor.Enter until the lock is acquired and then
    /// returns true. When AA gives null it returns false at once. It does not make a single
    /// non-blocking attempt.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool entered = false;
        if (IsLockInitialized())
        {
            global::System.Threading.Monitor.Enter(AA());
            entered = true;
        }

        return entered;
    }

    /// <summary>
    /// Releases the lock and returns true when AA gives an object; otherwise it returns false
    /// without calling Monitor. The calling thread must own the lock, as with ExitLock.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool exited = false;
        if (IsLockInitialized())
        {
            global::System.Threading.Monitor.Exit(AA());
            exited = true;
        }

        return exited;
    }

    /// <summary>
    /// Adds a reference, creating the lock if needed, and then reports whether AA now returns a
    /// lock object. Both exit-list initializers compare this result with true.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool AcquireLockReference()
    {
        AddLockReference();
        return IsLockInitialized();
    }

    /// <summary>
    /// Same body as ReleaseLockReference: decrement, and run Z at exactly 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static void RemoveLockReference()
    {
        lockReferenceCount = lockReferenceCount - 1;
        if (lockReferenceCount == 0)
        {
            Z();
        }
    }

    /// <summary>
    /// Sets up G7, G8 and G6 the same way InitializeExitList sets up exitList, exitListCursor and
    /// exitListCapacity. It returns 0 when AcquireLockReference reports no lock, and 1 only after
    /// the block has been allocated.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int InitializeAppDomainExitList()
    {
        bool expected = true;
        int result = 0;
        if (AcquireLockReference() == expected)
        {
            // 256 bytes with a capacity of 32 gives 8 bytes per entry.
            global::System.IntPtr memory = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            // The value from EncodePointer is stored, not the raw address. G8 starts equal to G7,
            // and G6 records a capacity of 32.
            G7 = (delegate*<void>*)EncodePointer(memory.ToPointer());
            G8 = G7;
            G6 = 32ul;
            result = 1;
        }

        return result;
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int InitializeExitList()
    {
        bool expected = true;
        // Returns 1 on both paths. When AcquireLockReference gives false, exitList, exitListCursor
        // and exitListCapacity keep their earlier values, and the return value does not show that.
        if (AcquireLockReference() == expected)
        {
            global::System.IntPtr memory = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            // The stored value is the encoded one, and the cursor takes that same value, so the
            // base and the cursor start out equal.
            exitList = (delegate*<void>*)EncodePointer(memory.ToPointer());
            exitListCursor = exitList;
            exitListCapacity = 32ul;
        }

        return 1;
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    internal static global::System.ModuleHandle GetModuleHandle()
    {
        // Returns the module that defines LGSPCEAQI. ResolveFunction resolves tokens against this
        // module, so those tokens must come from it.
        return typeof(LGSPCEAQI).Module.ModuleHandle;
    }

    /// <summary>
    /// Uses the numeric value of methodToken as a metadata token, not as an address. The value is
    /// truncated to int, resolved in this module, and the native entry point of the resulting
    /// method is returned as a function pointer. A value that is not a valid method token of this
    /// module makes ResolveMethodHandle throw.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveFunction(delegate*<void*> methodToken)
    {
        global::System.ModuleHandle module = GetModuleHandle();
        global::System.RuntimeMethodHandle method = module.ResolveMethodHandle((int)(nint)methodToken);
        global::System.IntPtr functionPointer = method.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// Stores the pointer value in the first eight bytes of target; GetValue reads it back
    /// unchanged.
    /// </summary>
    internal static unsafe LGSPCEAR8* Construct(LGSPCEAR8* target, LGSPCETL* value)
    {
        *(long*)target = (long)value;
        return target;
    }

    /// <summary>
    /// Reads the first eight bytes of source back as an LGSPCETL pointer, the inverse of the
    /// constructor above.
    /// </summary>
    internal static unsafe LGSPCETL* GetValue(LGSPCEAR8* source)
    {
        return (LGSPCETL*)(*(long*)source);
    }

    /// <summary>
    /// Identity: returns the address it was given.
    /// </summary>
    internal static unsafe LGSPCETL* GetAddress(LGSPCETL* value)
    {
        return value;
    }

    /// <summary>
    /// Empty body: nothing is released.
    /// </summary>
    internal static unsafe void Destroy(LGSPCETL* value)
    {
    }

    /// <summary>
    /// Zeroes the 8-byte value, so HasValue reports false until CopyFrom stores something nonzero.
    /// </summary>
    internal static unsafe LGSPCEAPI* Construct(LGSPCEAPI* target)
    {
        *(long*)target = 0L;
        return target;
    }

    /// <summary>
    /// Copies the eight bytes stored at source, not the source address itself.
    /// </summary>
    internal static unsafe void CopyFrom(LGSPCEAPI* target, LGSPCETL* source)
    {
        *(long*)target = *(long*)source;
    }

    /// <summary>
    /// Compares the two stored 8-byte values, so two freshly constructed objects, both zero,
    /// compare equal.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreEqual(LGSPCEAPI* first, LGSPCEAPI* second)
    {
        return *(long*)first == *(long*)second;
    }

    /// <summary>
    /// True for any stored value other than zero.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasValue(LGSPCEAPI* source)
    {
        return *(long*)source != 0L;
    }

    /// <summary>
    /// Placement form: returns location untouched and ignores size, so no memory is obtained here.
    /// </summary>
    internal static unsafe void* Place(ulong size, void* location)
    {
        return location;
    }

    /// <summary>
    /// Empty body: placement release frees nothing.
    /// </summary>
    internal static unsafe void ReleasePlacement(void* memory, void* location)
    {
    }

    /// <summary>
    /// Narrows the result of dn to int. Normalize, BetweenClassVariance and the threshold searches
    /// make the same cast for their loop bounds.
    /// </summary>
    internal static unsafe int GetBinCount(LGSPCESP* histogram)
    {
        int result = (int)dn((LGSPCEADQ*)histogram);
        return result;
    }

    /// <summary>
    /// Scales every bin by total / Sum, so the bins then add up to total. Example: bins {1, 3} with
    /// total 1 give a sum of 4 and a factor of 0.25, leaving {0.25, 0.75}. BetweenClassVariance
    /// assumes the bins total 1.
    /// </summary>
    internal static unsafe void Normalize(LGSPCESP* histogram, double total)
    {
        double sum = Sum(histogram);
        // An empty or all-zero histogram would mean dividing by zero, so it is returned unchanged.
        if (sum == 0.0)
        {
            return;
        }

        double factor = total / sum;
        // Sum reads bins through A, while this loop scales them through B, both with the same
        // index.
        for (int i = 0; i < (int)dn((LGSPCEADQ*)histogram); i++)
        {
            double* bin = B((LGSPCEADQ*)histogram, (ulong)i);
            *bin = *bin * factor;
        }
    }

    /// <summary>
    /// Between-class variance for a split at threshold. Bins [0, threshold) form the lower class
    /// and the rest form the upper class, with the bin index i as the value. It takes 1 -
    /// lowerWeight as the upper class weight, which is correct only when the bins sum to 1, as
    /// Normalize(histogram, 1.0) arranges.
    /// </summary>
    internal static unsafe double BetweenClassVariance(LGSPCESP* histogram, int threshold)
    {
        double lowerMoment = 0.0;
        double upperMoment = 0.0;
        double lowerWeight = 0.0;
        int i;
        // lowerMoment accumulates i·p(i) and lowerWeight accumulates p(i) over the lower class.
        for (i = 0; i < threshold; i++)
        {
            lowerMoment += i * *B((LGSPCEADQ*)histogram, (ulong)i);
            lowerWeight += *B((LGSPCEADQ*)histogram, (ulong)i);
        }

        // Only the moment is needed above the threshold, since the upper weight comes from 1 -
        // lowerWeight.
        for (i = threshold; i < (int)dn((LGSPCEADQ*)histogram); i++)
        {
            upperMoment += i * *B((LGSPCEADQ*)histogram, (ulong)i);
        }

        // The sum of both moments is the overall mean of the index, weighted by the bins.
        double totalMean = lowerMoment + upperMoment;
        double denominator = lowerWeight * (1.0 - lowerWeight);
        // The denominator is zero when the lower class holds none of the weight or all of it. Such
        // a split separates nothing, so the method returns 0 instead of dividing.
        if (denominator == 0.0)
        {
            return 0.0;
        }

        // (mean·w - m)^2 / (w(1 - w)) equals w(1 - w)(lower mean - upper mean)^2. Example: bins
        // {0.5, 0.5} with threshold 1 give lowerMoment 0, lowerWeight 0.5, totalMean 0.5 and
        // difference 0.25, so the result is 0.0625 / 0.25 = 0.25.
        double difference = totalMean * lowerWeight - lowerMoment;
        return difference * difference / denominator;
    }

    /// <summary>
    /// Scans split points 1 through count - 2 and keeps the first index with the largest
    /// between-class variance; the strict &gt; means ties keep the earlier index. With 2 or fewer
    /// bins the loop never runs and index 0 is used. The winning index goes to A with 0.5 to
    /// produce the return value.
    /// </summary>
    internal static unsafe double FindThreshold(LGSPCESP* histogram)
    {
        int bestIndex = 0;
        // Starting at double.MinValue lets the first tested index win even when its variance is 0.
        double bestVariance = double.MinValue;
        for (int i = 1; i < (int)dn((LGSPCEADQ*)histogram) - 1; i++)
        {
            double variance = BetweenClassVariance(histogram, i);
            if (variance > bestVariance)
            {
                bestVariance = variance;
                bestIndex = i;
            }
        }

        return A(histogram, bestIndex, 0.5);
    }

    /// <summary>
    /// Tries every pair i &lt; j with i in [1, count - 3] and j in [i + 1, count - 2], scores each
    /// with A(histogram, i, j), and keeps the first best pair. Example: 5 bins test (1,2), (1,3)
    /// and (2,3). With 3 or fewer bins no pair is tried, so the defaults 0 and 1 are used. Both
    /// results pass through A(histogram, index, 0.5), as in FindThreshold, and are written through
    /// the caller's pointers.
    /// </summary>
    internal static unsafe void FindTwoThresholds(LGSPCESP* histogram, double* firstThreshold, double* secondThreshold)
    {
        int bestFirst = 0;
        int bestSecond = 1;
        double bestVariance = double.MinValue;
        // The number of pairs grows with the square of the bin count, and each pair costs one call
        // to A.
        for (int i = 1; i < (int)dn((LGSPCEADQ*)histogram) - 2; i++)
        {
            for (int j = i + 1; j < (int)dn((LGSPCEADQ*)histogram) - 1; j++)
            {
                double variance = A(histogram, i, j);
                if (variance > bestVariance)
                {
                    bestVariance = variance;
                    bestFirst = i;
                    bestSecond = j;
                }
            }
        }

        *firstThreshold = A(histogram, bestFirst, 0.5);
        *secondThreshold = A(histogram, bestSecond, 0.5);
    }

    /// <summary>
    /// The maximum parameter comes before the minimum. The bounds start at opposite extremes so any
    /// real bin replaces them, which means an empty histogram leaves maximum at double.MinValue and
    /// minimum at double.MaxValue. A NaN bin never replaces either bound, because every comparison
    /// with NaN is false.
    /// </summary>
    internal static unsafe void GetExtremes(LGSPCESP* histogram, double* maximum, double* minimum)
    {
        *maximum = double.MinValue;
        *minimum = double.MaxValue;
        int count = (int)dn((LGSPCEADQ*)histogram);
        for (int i = 0; i < count; i++)
        {
            if (*maximum < *B((LGSPCEADQ*)histogram, (ulong)i))
            {
                *maximum = *B((LGSPCEADQ*)histogram, (ulong)i);
            }

            if (*minimum > *B((LGSPCEADQ*)histogram, (ulong)i))
            {
                *minimum = *B((LGSPCEADQ*)histogram, (ulong)i);
            }
        }
    }

    /// <summary>
    /// Adds up all bins. An empty histogram sums to 0.0, which Normalize treats as nothing to
    /// scale.
    /// </summary>
    internal static unsafe double Sum(LGSPCESP* histogram)
    {
        double result = 0.0;
        for (int i = 0; i < (int)dn((LGSPCEADQ*)histogram); i++)
        {
            result += *A((LGSPCEADQ*)histogram, (ulong)i);
        }

        return result;
    }

    /// <summary>
    /// Treats target as an LGSPCEAN4 and passes it to A.
    /// </summary>
    internal static unsafe void Destroy(LGSPCEAMC* target)
    {
        A((LGSPCEAN4*)target);
    }

    /// <summary>
    /// Holds no state: construction returns the pointer unchanged, and Assign below copies nothing.
    /// </summary>
    internal static unsafe LGSPCEAD4* Construct(LGSPCEAD4* allocator)
    {
        return allocator;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe LGSPCEAD4* Assign(LGSPCEAD4* target, LGSPCEAD4* source)
    {
        return target;
    }

    /// <summary>
    /// count is not used; only the pointer goes to Free.
    /// </summary>
    internal static unsafe void Deallocate(LGSPCEAD4* allocator, double* memory, ulong count)
    {
        Free((void*)memory);
    }

    /// <summary>
    /// Passes count and 0 to A and uses the result directly as a double array.
    /// </summary>
    internal static unsafe double* Allocate(LGSPCEAD4* allocator, ulong count)
    {
        double* memory = A(count, 0L);
        return memory;
    }

    /// <summary>
    /// count is not used; only the pointer goes to Free.
    /// </summary>
    internal static unsafe void Deallocate(LGSPCEYG* allocator, LGSPCEAR8* memory, ulong count)
    {
        Free((void*)memory);
    }

    /// <summary>
    /// Forwards to A on the LGSPCEFJ view of target with value and owner, then returns target.
    /// </summary>
    internal static unsafe LGSPCEPQ* Construct(LGSPCEPQ* target, double* value, LGSPCETL* owner)
    {
        A((LGSPCEFJ*)target, value, owner);
        return target;
    }

    /// <summary>
    /// Forwards the offset to A on the LGSPCEFJ view of target, then returns target.
    /// </summary>
    internal static unsafe LGSPCEPQ* Construct(LGSPCEPQ* target, long offset)
    {
        A((LGSPCEFJ*)target, offset);
        LGSPCEPQ* result = target;
        return result;
    }

    /// <summary>
    /// Negation of A(first, second).
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreNotEqual(LGSPCEFJ* first, LGSPCEFJ* second)
    {
        return !A(first, second);
    }

    /// <summary>
    /// Always returns 2305843009213693951, which is ulong.MaxValue / 8 in integer division, or 2^61
    /// - 1. The constant is positive, so the comparison always selects it and 1 is never returned.
    /// The allocator argument is not read.
    /// </summary>
    internal static unsafe ulong MaxSize(LGSPCEAD4* allocator)
    {
        ulong maximum = 2305843009213693951ul;
        ulong result;
        if (0ul < maximum)
        {
            result = maximum;
        }
        else
        {
            result = 1ul;
        }

        return result;
    }

    /// <summary>
    /// Passes count and 0 to A and returns the result as an LGSPCEAR8 array.
    /// </summary>
    internal static unsafe LGSPCEAR8* Allocate(LGSPCEYG* allocator, ulong count)
    {
        LGSPCEAR8* memory = A(count, 0L);
        return memory;
    }

    /// <summary>
    /// The chain LGSPCED -&gt; LGSPCEAL -&gt; LGSPCEAPI ends by zeroing the first eight bytes of
    /// target, so a new LGSPCED starts with HasValue false.
    /// </summary>
    internal static unsafe LGSPCED* Construct(LGSPCED* target)
    {
        Construct((LGSPCEAL*)target);
        return target;
    }

    /// <summary>
    /// Forwards to Construct(LGSPCEAPI*), which zeroes the 8-byte value.
    /// </summary>
    internal static unsafe LGSPCEAL* Construct(LGSPCEAL* target)
    {
        Construct((LGSPCEAPI*)target);
        return target;
    }

    /// <summary>
    /// Converting from the double allocator copies nothing and returns target unchanged.
    /// </summary>
    internal static unsafe LGSPCEYG* Construct(LGSPCEYG* target, LGSPCEAD4* source)
    {
        return target;
    }

    /// <summary>
    /// A default LGSPCEP2 selects the overload below, which reads the pointer held at iterator.
    /// </summary>
    internal static unsafe double* Unwrap(double** iterator)
    {
        LGSPCEP2 tag = default;
        double* pointer = Unwrap(iterator, tag);
        return pointer;
    }

    /// <summary>
    /// Empty body: first and last are not stored, and target comes back unchanged.
    /// </summary>
    internal static unsafe LGSPCEAD7* Construct(LGSPCEAD7* target, double** first, double** last)
    {
        return target;
    }

    /// <summary>
    /// Returns a default-valued LGSPCELW; neither argument is read.
    /// </summary>
    internal static unsafe LGSPCELW GetIteratorCategory(double** first, double** last)
    {
        LGSPCELW category = default;
        return category;
    }

    /// <summary>
    /// Empty body: the doubles in [first, last) are left as they are, and no memory is released
    /// here.
    /// </summary>
    internal static unsafe void DestroyRange(double* first, double* last, LGSPCEAD4* allocator, LGSPCELW category)
    {
    }

    /// <summary>
    /// Returns a default-valued LGSPCEL2; the iterator is not read.
    /// </summary>
    internal static unsafe LGSPCEL2 GetMoveCategory(double** iterator)
    {
        LGSPCEL2 category = default;
        return category;
    }

    /// <summary>
    /// Forwards first, count and value to A; the allocator, category and tag arguments are not
    /// read.
    /// </summary>
    internal static unsafe void FillRange(double* first, ulong count, double* value, LGSPCEAD4* allocator, LGSPCELW category, LGSPCEAG2 tag)
    {
        A(first, count, value);
    }

    /// <summary>
    /// Dereferences once and returns the double* stored at iterator; the tag is not read.
    /// </summary>
    internal static unsafe double* Unwrap(double** iterator, LGSPCEP2 tag)
    {
        double* pointer = *iterator;
        return pointer;
    }

    /// <summary>
    /// Forwards the range, destination and allocator to B and returns B's result; category and tag
    /// are not read.
    /// </summary>
    internal static unsafe double* MoveRange(double* first, double* last, double* destination, LGSPCEAD4* allocator, LGSPCEL2 category, LGSPCEAG2 tag)
    {
        double* result = B(first, last, destination, allocator);
        return result;
    }

    /// <summary>
    /// Empty body: iterator is not read, and target comes back unchanged.
    /// </summary>
    internal static unsafe LGSPCEAD7* Construct(LGSPCEAD7* target, double** iterator)
    {
        return target;
    }

    /// <summary>
    /// Copies the managed string into unmanaged memory as null-terminated UTF-16, passes it to
    /// AssignWide, and frees it right after. For a null string, StringToHGlobalUni returns
    /// IntPtr.Zero, so AssignWide receives a null pointer and FreeHGlobal is given zero, which it
    /// ignores.
    /// </summary>
    internal static unsafe void AssignString(string value, LGSPCEDF* target)
    {
        global::System.IntPtr memory = global::System.Runtime.InteropServices.Marshal.StringToHGlobalUni(value);
        ushort* chars = (ushort*)memory.ToPointer();
        AssignWide(target, chars);
        global::System.Runtime.InteropServices.Marshal.FreeHGlobal(new global::System.IntPtr((void*)chars));
    }

    /// <summary>
    /// Builds the object through its LGSPCENE view and returns the original pointer.
    /// </summary>
    internal static unsafe LGSPCEAOO* Construct(LGSPCEAOO* target)
    {
        Construct((LGSPCENE*)target);
        return target;
    }

    /// <summary>
    /// Destroy chain LGSPCEAOO -&gt; LGSPCENE -&gt; LGSPCEDW, each step reinterpreting the same
    /// address.
    /// </summary>
    internal static unsafe void Destroy(LGSPCEAOO* target)
    {
        Destroy((LGSPCENE*)target);
    }

    internal static unsafe void Destroy(LGSPCENE* target)
    {
        Destroy((LGSPCEDW*)target);
    }

    /// <summary>
    /// Same flag rule as the other DeleteInstance: Destroy always runs, and Free runs only when bit
    /// 0 is set. In that case the returned pointer has already been freed.
    /// </summary>
    internal static unsafe void* DeleteInstance(LGSPCEALE* target, uint flags)
    {
        Destroy(target);
        if ((flags & 1u) != 0u)
        {
            Free((void*)target);
        }

        return (void*)target;
    }

    /// <summary>
    /// Destroy chain LGSPCEFR -&gt; LGSPCEU7 -&gt; LGSPCEPZ -&gt; LGSPCEBK -&gt; LGSPCEAQK, each
    /// step reinterpreting the same address; only the last step is a native call.
    /// </summary>
    internal static unsafe void Destroy(LGSPCEFR* target)
    {
        Destroy((LGSPCEU7*)target);
    }

    internal static unsafe void Destroy(LGSPCEU7* target)
    {
        Destroy((LGSPCEPZ*)target);
    }

    internal static unsafe void Destroy(LGSPCEPZ* target)
    {
        Destroy((LGSPCEBK*)target);
    }

    internal static unsafe void Destroy(LGSPCEBK* target)
    {
        Destroy((LGSPCEAQK*)target);
    }

    /// <summary>
    /// Chain LGSPCEAK -&gt; LGSPCEM -&gt; LGSPCEAPI, ending in the 8-byte zeroing done by
    /// Construct(LGSPCEAPI*).
    /// </summary>
    internal static unsafe LGSPCEAK* Construct(LGSPCEAK* target)
    {
        Construct((LGSPCEM*)target);
        return target;
    }

    internal static unsafe LGSPCEM* Construct(LGSPCEM* target)
    {
        Construct((LGSPCEAPI*)target);
        return target;
    }
}
