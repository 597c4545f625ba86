/*
 * Thin static helpers that link native structures to managed objects and run this module's load
 * and unload bookkeeping. Many helpers treat the first 8 bytes of a native slot as the IntPtr of a
 * GCHandle. AllocCoordinatorHandle and AllocMessageHandle write a new handle into that slot; the
 * Set and Copy helpers retarget it; the Get and Read helpers cast its Target back; the Free
 * helpers free it and zero the slot, so each slot must be allocated before it is set or read.
 * Other helpers forward to native routines through pointer casts, delete memory blocks, or read
 * nodes and values from iterator layouts at fixed offsets. The last group drives startup and
 * shutdown: a counted lock object, exit-callback tables, and counters updated with Interlocked so
 * that the unload work runs once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using CsUtility;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.SDK.Registration;
using OpenTK.Graphics;
using OpenTK.Platform;

internal partial class Module1 {
  /// <summary>
  /// Reports the inner node as never complete; the node argument is not read, and U1 marshalling
  /// returns the result to native callers as a single byte.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsComplete(CyPointLodNodePceInner* node) {
    return false;
  }
  /// <summary>
  /// Reinterprets the node pointer as a geometry and passes the caller's id pointer through, so mow
  /// writes the id and returns its own status unchanged.
  /// </summary>
  internal static unsafe int GetGeometryId(CyPointLodNodePceInner* node, int* id)
    => Module1.mow((csGeometry*) node, id);
  internal static unsafe void SetObjectField(CyPointLodNodePceInner* node, short fieldId)
    => Module1.mos((csObject*) node, fieldId);
  /// <summary>
  /// Empty hooks: attaching visual data or resetting an inner or full node does nothing here.
  /// </summary>
  internal static unsafe void OnVisualDataAttached(CyPointLodNodePceInner* node, qm* visualData) {
  }
  internal static unsafe void OnInnerReset(CyPointLodNodePceInner* node) {
  }
  /// <summary>
  /// Reinterprets the base node as a point set and lets moz release it; nothing else in the node is
  /// touched.
  /// </summary>
  internal static unsafe void ReleaseBasePointSet(CyPointLodNodePceBase* node)
    => Module1.moz((csPointSet*) node);
  internal static unsafe void OnNodeReset(CyPointLodNodePce* node) {
  }
  /// <summary>
  /// Constant true, independent of the node; the counterpart of IsComplete's constant false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsRenderable(CyPointLodNodePce2* node) {
    return true;
  }
  /// <summary>
  /// The slot holds a GCHandle as a 64-bit integer. The handle is freed first and the slot is then
  /// zeroed, so a later free or read sees 0 instead of a handle that has already been released.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe void FreeFilterBuilderHandle(FilterBuilderHandle* handle) {
    ((GCHandle) new IntPtr(*(long*) handle)).Free();
    *(long*) handle = 0L;
  }
  /// <summary>
  /// Only zeroes the slot and frees no GCHandle, so whatever the slot pointed to is left to its
  /// owner; returns the same pointer so calls can be chained.
  /// </summary>
  internal static unsafe RenderHandleSlot* ClearRenderHandle(RenderHandleSlot* handle) {
    *(long*) handle = 0L;
    return handle;
  }
  /// <summary>
  /// Same free-then-zero pattern as FreeFilterBuilderHandle; the slot must hold a handle made by
  /// AllocCoordinatorHandle.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe void FreeCoordinatorHandle(CoordinatorHandle* handle) {
    ((GCHandle) new IntPtr(*(long*) handle)).Free();
    *(long*) handle = 0L;
  }
  /// <summary>
  /// Frees the GCHandle that SetGraphicsContextTarget retargets, then zeroes the slot.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe void FreeGraphicsContextHandle(GraphicsContextHandle* handle) {
    ((GCHandle) new IntPtr(*(long*) handle)).Free();
    *(long*) handle = 0L;
  }
  /// <summary>
  /// Frees the GCHandle that SetWindowInfoTarget retargets, then zeroes the slot.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe void FreeWindowInfoHandle(WindowInfoHandle* handle) {
    ((GCHandle) new IntPtr(*(long*) handle)).Free();
    *(long*) handle = 0L;
  }
  /// <summary>
  /// A node's first field is its link pointer, so the node address doubles as the address of that
  /// link slot.
  /// </summary>
  internal static unsafe Standard.adx._Node** GetNodeSlot2(Standard.adx._Node* node) {
    return (Standard.adx._Node**) node;
  }
  /// <summary>
  /// Frees the block with delete; the allocator and count arguments are not read.
  /// </summary>
  internal static unsafe void FreeNodeBlock(Standard.aei* allocator, Standard.adx._Node* block, ulong count)
    => delete((void*) block);
  /// <summary>
  /// Steps the iterator in place through jkt and returns the same iterator, which allows chaining
  /// in the style of a prefix increment.
  /// </summary>
  internal static unsafe Standard.ade.const_iterator* AdvanceConstIterator(Standard.ade.const_iterator* iterator) {
    Module1.jkt(iterator);
    return iterator;
  }
  /// <summary>
  /// The iterator's first 8 bytes hold the current node pointer, which is read straight out.
  /// </summary>
  internal static unsafe Standard.adx._Node* DereferenceIterator(Standard.ade.const_iterator* iterator) {
    return *(Standard.adx._Node**) iterator;
  }
  /// <summary>
  /// Like FreeNodeBlock: only the block pointer is used.
  /// </summary>
  internal static unsafe void FreeAllocBlock(Standard.aeq* allocator, Standard.adc* block, ulong count)
    => delete((void*) block);
  /// <summary>
  /// Storage of type aes is handed to jpb as type aer; the release work is done there.
  /// </summary>
  internal static unsafe void ReleaseRegionStorage(Standard.aes* storage)
    => Module1.jpb((Standard.aer*) storage);
  /// <summary>
  /// Reads the CachedRender pointer stored in the slot's first 8 bytes; after ClearRenderHandle
  /// this is null.
  /// </summary>
  internal static unsafe CyPointLodNodePce.CachedRender* GetCachedRender(RenderHandleSlot* handle) {
    return *(CyPointLodNodePce.CachedRender**) handle;
  }
  /// <summary>
  /// Identical read to GetCachedRender.
  /// </summary>
  internal static unsafe CyPointLodNodePce.CachedRender* GetCachedRenderPointer(RenderHandleSlot* handle) {
    return *(CyPointLodNodePce.CachedRender**) handle;
  }
  /// <summary>
  /// Dereferences the iterator to its node, then steps 24 bytes into that node to reach the stored
  /// value, so the result aliases memory owned by the node.
  /// </summary>
  internal static unsafe Standard.gp* GetIteratorValueAddress(Standard.ct.iterator* iterator) {
    return (Standard.gp*) (*(byte**) iterator + 24);
  }
  /// <summary>
  /// Advances by passing the iterator to ftd as a const_iterator, then returns the same pointer.
  /// </summary>
  internal static unsafe Standard.ct.iterator* IncrementIterator(Standard.ct.iterator* iterator) {
    Module1.ftd((Standard.ct.const_iterator*) iterator);
    return iterator;
  }
  /// <summary>
  /// As in DereferenceIterator, the node pointer is the iterator's first field.
  /// </summary>
  internal static unsafe Standard.aeu._Node* GetNodeFromIterator(Standard.aer.const_iterator* iterator) {
    return *(Standard.aeu._Node**) iterator;
  }
  internal static unsafe Standard.aeu._Node** GetNodeSlotFrom(Standard.aeu._Node* node) {
    return (Standard.aeu._Node**) node;
  }
  /// <summary>
  /// Reads the value through its leading int field; the result aliases the value.
  /// </summary>
  internal static unsafe int* GetIntValue(Standard.aev* value) {
    return (int*) value;
  }
  internal static unsafe void FreeNodeStorage(Standard.aex* allocator, Standard.aeu._Node* block, ulong count)
    => delete((void*) block);
  /// <summary>
  /// StepForward and StepBack move the same iterator in place through jqy and jqx and return it for
  /// chaining.
  /// </summary>
  internal static unsafe Standard.aer.const_iterator* StepForward(Standard.aer.const_iterator* iterator) {
    Module1.jqy(iterator);
    return iterator;
  }
  internal static unsafe Standard.aer.const_iterator* StepBack(Standard.aer.const_iterator* iterator) {
    Module1.jqx(iterator);
    return iterator;
  }
  /// <summary>
  /// The typed Free*Block helpers below all delete only the block; their allocator and count
  /// arguments are ignored.
  /// </summary>
  internal static unsafe void FreePointBlock(Standard.aed* allocator, Pnt3Flt** block, ulong count)
    => delete((void*) block);
  internal static unsafe void FreeFloatBlock(Standard.aee* allocator, float** block, ulong count)
    => delete((void*) block);
  internal static unsafe void FreeImageDataBlock(Standard.aef* allocator, ImpRgbaData** block, ulong count)
    => delete((void*) block);
  internal static unsafe void FreeSByteBlock(Standard.aeg* allocator, sbyte** block, ulong count)
    => delete((void*) block);
  internal static unsafe void FreeBoolBlock(Standard.aeh* allocator, bool** block, ulong count)
    => delete((void*) block);
  /// <summary>
  /// Forwards the node to jrz with no cast.
  /// </summary>
  internal static unsafe void ReleaseRenderPointNode(CyPointLodNodePce2* node)
    => Module1.jrz(node);
  /// <summary>
  /// Allocates a new normal GCHandle for the coordinator and stores its integer value in the slot,
  /// so the coordinator stays reachable until the slot is freed with FreeCoordinatorHandle.
  /// </summary>
  internal static unsafe CoordinatorHandle* AllocCoordinatorHandle(CoordinatorHandle* handle, CycloneAdvancedRenderingCoordinator value) {
    *(long*) handle = ((IntPtr) GCHandle.Alloc((object) value)).ToInt64();
    return handle;
  }
  [DebuggerStepThrough]
  internal static unsafe CoordinatorHandle* SetCoordinatorTarget(CoordinatorHandle* handle, CycloneAdvancedRenderingCoordinator value) {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) handle);
    gcHandle.Target = (object) value;
    return handle;
  }
  /// <summary>
  /// Copies only the target object from one slot to another; each slot keeps its own handle and
  /// each must still be freed on its own.
  /// </summary>
  internal static unsafe CoordinatorHandle* CopyCoordinatorTarget(CoordinatorHandle* handle, CoordinatorHandle* source) {
    GCHandle sourceHandle = (GCHandle) new IntPtr(*(long*) source);
    CycloneAdvancedRenderingCoordinator local = (CycloneAdvancedRenderingCoordinator) sourceHandle.Target;
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) handle);
    gcHandle.Target = (object) local;
    return handle;
  }
  /// <summary>
  /// GetCoordinator and ReadCoordinator read in the same way; the cast yields null if the handle
  /// targets null.
  /// </summary>
  internal static unsafe CycloneAdvancedRenderingCoordinator GetCoordinator(CoordinatorHandle* handle) {
    return (CycloneAdvancedRenderingCoordinator) ((GCHandle) new IntPtr(*(long*) handle)).Target;
  }
  internal static unsafe CycloneAdvancedRenderingCoordinator ReadCoordinator(CoordinatorHandle* handle) {
    return (CycloneAdvancedRenderingCoordinator) ((GCHandle) new IntPtr(*(long*) handle)).Target;
  }
  [DebuggerStepThrough]
  internal static unsafe GraphicsContextHandle* SetGraphicsContextTarget(GraphicsContextHandle* handle, IGraphicsContext value) {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) handle);
    gcHandle.Target = (object) value;
    return handle;
  }
  internal static unsafe IGraphicsContext GetGraphicsContext(GraphicsContextHandle* handle) {
    return (IGraphicsContext) ((GCHandle) new IntPtr(*(long*) handle)).Target;
  }
  [DebuggerStepThrough]
  internal static unsafe WindowInfoHandle* SetWindowInfoTarget(WindowInfoHandle* handle, IWindowInfo value) {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) handle);
    gcHandle.Target = (object) value;
    return handle;
  }
  internal static unsafe IWindowInfo GetWindowInfo(WindowInfoHandle* handle) {
    return (IWindowInfo) ((GCHandle) new IntPtr(*(long*) handle)).Target;
  }
  /// <summary>
  /// Empty release; the base node needs no extra work here.
  /// </summary>
  internal static unsafe void ReleasePointLodBase(CyPointLodNodePceBase* node) {
  }
  /// <summary>
  /// Assignment in the style of an operator: jui copies source into target, viewed as type ct, and
  /// target is returned.
  /// </summary>
  internal static unsafe Standard.em* AssignTableItems(Standard.em* target, Standard.em* source) {
    Module1.jui((Standard.ct*) target, (Standard.ct*) source);
    return target;
  }
  /// <summary>
  /// The draw action first goes through mxk as a plain action, then is queued on the node, which is
  /// viewed as a deferred renderer; that order is kept here.
  /// </summary>
  internal static unsafe void DeferPointLodAction(ImpDeferRenderPointLodNodePce* node, csDrawAction* action) {
    Module1.mxk((csAction*) action);
    Module1.myo((ImpDeferRender*) node, action);
  }
  /// <summary>
  /// Both update callbacks take an untyped pointer, run jts or jtu on it as an inner node, and
  /// always return false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool UpdateInnerNodeA(void* data) {
    Module1.jts((CyPointLodNodePceInner*) data);
    return false;
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool TryRefreshPointNode(void* data) {
    Module1.jtu((CyPointLodNodePceInner*) data);
    return false;
  }
  [DebuggerStepThrough]
  internal static unsafe FilterBuilderHandle* SetFilterBuilderTarget(FilterBuilderHandle* handle, IFilterBuilder value) {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) handle);
    gcHandle.Target = (object) value;
    return handle;
  }
  internal static unsafe IFilterBuilder GetFilterBuilder(FilterBuilderHandle* handle) {
    return (IFilterBuilder) ((GCHandle) new IntPtr(*(long*) handle)).Target;
  }
  internal static unsafe int* GetIntPointer(Standard.aeo* value) {
    return (int*) value;
  }
  /// <summary>
  /// A second advance helper for the same iterator type, this one going through jvc.
  /// </summary>
  internal static unsafe Standard.ade.const_iterator* AdvanceConstIteratorAgain(Standard.ade.const_iterator* iterator) {
    Module1.jvc(iterator);
    return iterator;
  }
  /// <summary>
  /// Reorders its arguments for jvj: the range and destination go first, and the record is passed
  /// last as its allocator.
  /// </summary>
  internal static unsafe Standard.adc* CopyRangeToBuffer(Standard.NativeRecord21* record, Standard.aez _First, Standard.aez _Last, Standard.adc* _Ptr)
    => Module1.jvj(_First, _Last, _Ptr, (Standard.aeq*) record);
  /// <summary>
  /// Both colour helpers treat the render data as a colour map, change the caller's colour in
  /// place, and return the same pointer.
  /// </summary>
  internal static unsafe ImpRgbData* ApplyColorIntensity(CyPointRenderData* renderData, ImpRgbData* color, float intensity) {
    Module1.myp((CyColorMap*) renderData, color, intensity);
    return color;
  }
  internal static unsafe ImpRgbData* ApplyColorAtPoint(CyPointRenderData* renderData, ImpRgbData* color, Pnt3Dbl* point) {
    Module1.myq((CyColorMap*) renderData, color, point);
    return color;
  }
  /// <summary>
  /// The subtraction and unsigned compare accept 1 to 6 in one test. For example, 0 becomes
  /// 0xFFFFFFFF, which is above 5, so false; 3 becomes 2, so true; 7 becomes 6, so false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsColorModeActive(byte colorMode) {
    uint num = (uint) colorMode - 1;
    return (uint) num <= 5U;
  }
  internal static void NoOpInitialize() {
  }
  internal static unsafe void FreeUniqueIdBlock(Standard.gn* allocator, ImpUniqueId* block, ulong count)
    => delete((void*) block);
  /// <summary>
  /// num stays 0 only if lvb throws. In that case the finally block calls delete with both the
  /// target and its address, the placement form; on success or on a null target nothing is deleted.
  /// </summary>
  internal static unsafe void AssignUniqueIdWithRollback(Standard.gn* allocator, ImpUniqueId* target, ImpUniqueId* value) {
    ImpUniqueId* impUniqueIdPtr = target;
    void* pVoid = (void*) target;
    int num = 0;
    try {
      if (target == null) {
        num = 1;
      } else {
        Module1.lvb(target, value);
        num = 1;
      }
    } finally {
      if (num == 0)
        delete((void*) impUniqueIdPtr, pVoid);
    }
  }
  /// <summary>
  /// Fixed results: priority 7 and always valid, whatever the expression.
  /// </summary>
  internal static unsafe int GetExprPriority(CyPsExprPce* expression)
    => 7;
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsExprValid(CyPsExprPce* expression) {
    return true;
  }
  /// <summary>
  /// Allocates 520 raw bytes and constructs them with jyo. If jyo throws, num is still 0, so the
  /// finally block frees the raw memory through FreeRaw; if allocation returns null, the result is
  /// null.
  /// </summary>
  internal static unsafe void* AllocDbExtension()
  {
    CyDbPceExtension* _Ptr = (CyDbPceExtension*) @new(520ul);
    int num = 0;
    CyDbPceExtension* cyDbPceExtensionPtr;
    try {
      if (_Ptr != null) {
        cyDbPceExtensionPtr = Module1.jyo(_Ptr);
        num = 1;
      } else {
        cyDbPceExtensionPtr = (CyDbPceExtension*) null;
        num = 1;
      }
    } finally {
      if (num == 0)
        ___CxxCallUnwindDelDtor((delegate*<void*, void>) (&Module1.FreeRaw), (void*) _Ptr);
    }
    return (void*) cyDbPceExtensionPtr;
  }
  internal static void NoOpFinalize()
  {
  }
  /// <summary>
  /// Writes the fixed value 338 into the first 16 bits of the class id and returns the same
  /// pointer.
  /// </summary>
  internal static unsafe ImpClassId* SetClassIdValue(ImpClassId* classId) {
    *(short*) classId = (short) 338;
    return classId;
  }
  /// <summary>
  /// GetBaseSetOrder and GetSetFlags return constants (10 and 304) whatever set is passed.
  /// </summary>
  internal static unsafe int GetBaseSetOrder(CyPsSetInBasePce* set)
    => 10;
  internal static unsafe int GetSetFlags(CyPsSetInBasePce* set)
    => 304;
  internal static unsafe void ApplyClientConnection(CyPsSetInBasePce* set, ImpClientServerConnection* connection)
    => Module1.jzq(set, connection);
  /// <summary>
  /// Builds a specification that aggregates the given container with an empty set of named values,
  /// which callers fill in afterwards.
  /// </summary>
  internal static NVAggregateMemberSpecification CreateAggregateMemberSpec2(IRPropertyContainer container) {
    NVAggregateMemberSpecification aggregateMemberSpecification = new NVAggregateMemberSpecification();
    aggregateMemberSpecification.Container = container;
    aggregateMemberSpecification.AggregatedProperties = new NVElementaryNamedValues();
    return aggregateMemberSpecification;
  }
  /// <summary>
  /// True unless the dllmain reason is 0 or 1 and the vcclrit reason is still MaxValue. For
  /// example, dllmain 1 with vcclrit MaxValue gives false, and dllmain 3 gives true.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsRuntimeShutdownPending() {
    if (Module1.__native_dllmain_reason == uint.MaxValue)
      return true;
    if (Module1.__native_vcclrit_reason != uint.MaxValue)
      return true;
    return Module1.__native_dllmain_reason != 1U && Module1.__native_dllmain_reason != 0U;
  }
  /// <summary>
  /// Keeps a boxed integer alive and returns 0, matching the int-returning callback shape that
  /// callers expect.
  /// </summary>
  internal static unsafe int KeepAliveCallback(void* cookie) {
    GC.KeepAlive((object) int.MaxValue);
    return 0;
  }
  /// <summary>
  /// &amp;&amp; binds tighter than ||: true when kad() holds and eaf is unset, or when kae() holds,
  /// eai is unset and native startup is still uninitialized.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsStartupPending()
  {
    return Module1.kad() && !Module1.eaf || Module1.kae() && !Module1.eai && Module1.__native_startup_state == __enative_startup_state.__uninitialized;
  }
  /// <summary>
  /// One-line resets of the counters, flag and progress states used by the load and unload code
  /// below.
  /// </summary>
  internal static void ClearStartupCount() => Module1.ead = 0;
  internal static void ClearExitCounter() => Module1.eab = 0;
  internal static void ClearDzsFlag() => Module1.dzs = false;
  internal static void ResetDzqState() => Module1.dzq = d.Progress.State.Uninitialized;
  internal static void ResetDzyState() => Module1.dzy = d.Progress.State.Uninitialized;
  internal static void ResetEagState() => Module1.eag = d.Progress.State.Uninitialized;
  internal static void ResetDzvState() => Module1.dzv = d.Progress.State.Uninitialized;
  /// <summary>
  /// Stores the failure text in the loader's message slot before kag runs, so an exception raised
  /// there is reported with this text.
  /// </summary>
  internal static unsafe void ReportAppDomainInitFailure(d.LanguageSupport* support)
  {
    Module1.SetMessageText((MessageHandle*) support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
    Module1.kag();
  }
  [DebuggerStepThrough]
  internal static unsafe void ReportUnloadRegistrationFailure(d.LanguageSupport* support)
  {
    Module1.SetMessageText((MessageHandle*) support, "The C++ module failed to load during registration for the unload events.\n");
    Module1.nae(new EventHandler(Module1.OnDomainUnload));
  }
  internal static void RunAppExitCallback() => Module1._app_exit_callback();
  /// <summary>
  /// Runs the exit callback and clears eaf. The C runtime is torn down with _cexit only when eam is
  /// set, and native startup is then marked uninitialized again; eai is cleared in every case.
  /// </summary>
  internal static unsafe int RunExitCallback(void* cookie)
  {
    Module1._exit_callback();
    Module1.eaf = false;
    if (Module1.eam) {
      Module1._cexit();
      Module1.__native_startup_state = __enative_startup_state.__uninitialized;
      Module1.eam = false;
    }
    Module1.eai = false;
    return 0;
  }
  [PrePrepareMethod]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static void OnDomainUnload(object source, EventArgs arguments)
  {
    if (Module1.ead == 0)
      return;
    if (Interlocked.Exchange(ref Module1.eab, 1) == 0) {
      bool flag = Interlocked.Decrement(ref Module1.eaj) == 0;
      Module1._app_exit_callback();
      if (!flag)
        return;
      Module1.kax();
    }
  }
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [DebuggerStepThrough]
  internal static unsafe void OnUnloadFault(d.LanguageSupport* support, Exception innerException)
  {
    try {
      bool flag = Interlocked.Decrement(ref Module1.eaj) == 0;
      Module1.RunAppExitCallback();
      if (flag)
        Module1.kax();
    }
    catch (Exception ex)
    {
      Module1.nad(innerException, ex);
    }
    catch
    {
      Module1.nad(innerException, (Exception) null);
    }
  }
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [DebuggerStepThrough]
  internal static unsafe void InitializeModule(d.LanguageSupport* support)
  {
    bool flag1 = false;
    RuntimeHelpers.PrepareConstrainedRegions();
    try {
      Module1.SetMessageText((MessageHandle*) support, "The C++ module failed to load.\n");
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
      }
      finally
      {
        Interlocked.Increment(ref Module1.eaj);
        flag1 = true;
      }
      Module1.kau(support);
    }
    catch (Exception ex)
    {
      if (flag1)
        Module1.OnUnloadFault(support, ex);
      // The message is read after the cleanup and passed to nab along with the exception, so nab
      // reports the text held in the slot at that moment.
      string s = Module1.GetMessageText((MessageHandle*) support);
      Module1.nab(s, ex);
    }
    catch
    {
      if (flag1)
        Module1.OnUnloadFault(support, (Exception) null);
      string s = Module1.GetMessageText((MessageHandle*) support);
      Module1.nab(s, (Exception) null);
    }
  }
  /// <summary>
  /// Gives the loader its message slot; FreeLoaderHandle must be called later to free the GCHandle.
  /// </summary>
  internal static unsafe d.LanguageSupport* CreateLoaderHandle(d.LanguageSupport* support) {
    Module1.AllocMessageHandle((MessageHandle*) support);
    return support;
  }
  internal static unsafe void FreeLoaderHandle(d.LanguageSupport* support)
    => Module1.FreeMessageHandle((MessageHandle*) support);
  /// <summary>
  /// Allocates a handle with a null target; SetMessageText later retargets it to a string.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe MessageHandle* AllocMessageHandle(MessageHandle* handle) {
    *(long*) handle = ((IntPtr) GCHandle.Alloc((object) null)).ToInt64();
    return handle;
  }
  [DebuggerStepThrough]
  internal static unsafe void FreeMessageHandle(MessageHandle* handle)
  {
    ((GCHandle) new IntPtr(*(long*) handle)).Free();
    *(long*) handle = 0L;
  }
  [DebuggerStepThrough]
  internal static unsafe MessageHandle* SetMessageText(MessageHandle* handle, string s) {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) handle);
    gcHandle.Target = (object) s;
    return handle;
  }
  /// <summary>
  /// Returns null if no text has been set since the slot was allocated.
  /// </summary>
  internal static unsafe string GetMessageText(MessageHandle* handle) {
    return (string) ((GCHandle) new IntPtr(*(long*) handle)).Target;
  }
  /// <summary>
  /// eaz holds the raw IntPtr of a GCHandle. If it is non-null, the handle is rebuilt and returned
  /// boxed as a ValueType; otherwise null.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe ValueType GetLockObject()
  {
    void* voidPtr = (void*) Module1.eaz;
    if (voidPtr != null)
      return (ValueType) GCHandle.FromIntPtr((IntPtr) voidPtr);
    return (ValueType) null;
  }
  [return: MarshalAs(UnmanagedType.U1)]
  [DebuggerStepThrough]
  internal static bool HasLockObject()
  {
    return Module1.kbk() != null;
  }
  /// <summary>
  /// Works as a reference count. The first caller creates a fresh object, clears eaz, stores the
  /// object through kbj and resets eay to 0; every call, the first included, then increments eay.
  /// DecrementLockDepth must be paired with each call.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe void EnsureLockObject()
  {
    if (!Module1.HasLockObject()) {
      object o = new object();
      Module1.eaz = null;
      Module1.kbj(o);
      Module1.eay = 0;
    }
    ++Module1.eay;
  }
  /// <summary>
  /// Enters the monitor only if a lock object exists; the return value tells the caller whether
  /// ExitLockIfHeld must be called.
  /// </summary>
  [DebuggerStepThrough]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool TryEnterLock()
  {
    bool flag = false;
    if (Module1.HasLockObject()) {
      Monitor.Enter(Module1.kbk());
      flag = true;
    }
    return flag;
  }
  [DebuggerStepThrough]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool ExitLockIfHeld()
  {
    bool flag = false;
    if (Module1.HasLockObject()) {
      Monitor.Exit(Module1.kbk());
      flag = true;
    }
    return flag;
  }
  [DebuggerStepThrough]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool EnsureAndCheckLock() {
    Module1.EnsureLockObject();
    return Module1.HasLockObject();
  }
  /// <summary>
  /// Decrements the count taken by EnsureLockObject; when it reaches zero, kbl runs to tear the
  /// lock down.
  /// </summary>
  [DebuggerStepThrough]
  internal static void DecrementLockDepth()
  {
    --Module1.eay;
    if (Module1.eay != 0)
      return;
    Module1.kbl();
  }
  /// <summary>
  /// Allocates 256 bytes for the exit table, which holds 32 entries of 8 bytes each (pointer size
  /// on 64-bit). The stored pointer is encoded, and the begin and end of the table start out equal
  /// because it is empty. Returns 0 if no lock is available.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe int _initatexit_m()
  {
    int num = 0;
    if (Module1.EnsureAndCheckLock()) {
      IntPtr num1 = Marshal.AllocHGlobal(256);
      Module1.eaw = (delegate*<void>*) Module1._encode_pointer(num1.ToPointer());
      Module1.eax = Module1.eaw;
      Module1.eav = 32UL;
      num = 1;
    }
    return num;
  }
  /// <summary>
  /// Same table setup for the app-domain list, but it returns 1 even when the lock is unavailable
  /// and nothing was allocated.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe int _initatexit_app_domain()
  {
    if (Module1.EnsureAndCheckLock()) {
      IntPtr num = Marshal.AllocHGlobal(256);
      void* pointer = Module1._encode_pointer(num.ToPointer());
      Module1.__onexitbegin_app_domain = (delegate*<void>*) pointer;
      Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
      Module1.__exit_list_size_app_domain = 32UL;
    }
    return 1;
  }
  [DebuggerStepThrough]
  internal static ModuleHandle GetThisModuleHandle()
  {
    return typeof (d.ThisModule).Module.ModuleHandle;
  }
  /// <summary>
  /// Treats the pointer value as a metadata token, resolves it against this module, and returns the
  /// native entry point of the method.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    => (delegate*<void*>) Module1.GetThisModuleHandle().ResolveMethodHandle((int) (nint) methodToken).GetFunctionPointer().ToPointer();
  /// <summary>
  /// Casts the handle's target to ScanWorld; this throws if the target has another type.
  /// </summary>
  internal static unsafe ScanWorld GetScanWorld(msclr.afl* handle) {
    return (ScanWorld) ((GCHandle) new IntPtr(*(long*) handle)).Target;
  }
  internal static unsafe Standard.afo._Node** GetNodeSlotAfo(Standard.afo._Node* node) {
    return (Standard.afo._Node**) node;
  }
  [DebuggerStepThrough]
  internal static unsafe void FreeScanWorldHandle(ScanWorldHandle* handle)
  {
    ((GCHandle) new IntPtr(*(long*) handle)).Free();
    *(long*) handle = 0L;
  }
  [DebuggerStepThrough]
  internal static unsafe void FreeAfrHandle(AfrHandle* handle)
  {
    ((GCHandle) new IntPtr(*(long*) handle)).Free();
    *(long*) handle = 0L;
  }
  [DebuggerStepThrough]
  internal static unsafe void FreeAfsHandle(AfsHandle* handle)
  {
    ((GCHandle) new IntPtr(*(long*) handle)).Free();
    *(long*) handle = 0L;
  }
  /// <summary>
  /// Only the block is deleted; the allocator and count are ignored.
  /// </summary>
  internal static unsafe void FreeAfoNodeBlock(Standard.aft* allocator, Standard.afo._Node* block, ulong count)
    => delete((void*) block);
  internal static unsafe void ReleaseDwCache(Standard.dw* cache)
    => Module1.khp((Standard.cn*) cache);
  /// <summary>
  /// True when mhf reports a non-zero count for the element viewed as type ab.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasMaskElements(PceMaskElement* element)
  {
    return Module1.mhf((Standard.ab*) element) != 0UL;
  }
  /// <summary>
  /// First opens with a clone of the basic relative location search, so the shared rule is not
  /// changed, and with NoImpliedExactMatch set. If that throws or yields null, a plain open is
  /// tried. Exceptions are swallowed, so the result is null when both attempts fail.
  /// </summary>
  internal static IRPropertyContainer OpenPropertyContainer(Identifier key) {
    IRPropertyContainer _private = null;
    try {
      NVLocationSearch locationSearch = (NVLocationSearch) LocationMappingRules1.BasicRelativeLocationSearch.Clone();
      locationSearch.LinkResolution.NoImpliedExactMatch = true;
      NVElementaryNamedValuesEx property = new NVElementaryNamedValuesEx();
      property.AddField(WellKnownFields.LocationSearchOption, (object) locationSearch);
      _private = PropertyUtility.Open(key.ToString(), (NVElementaryNamedValues) property);
    }
    catch (Exception)
    {
    }
    if (_private != null)
      return _private;
    try {
      _private = PropertyUtility.Open(key.ToString());
    }
    catch (Exception)
    {
    }
    return _private;
  }
  /// <summary>
  /// The cache's single 8-byte field is a GCHandle to a phased cache. The file name is turned into
  /// a string through lxe and used as the key, so repeated names return the cached container.
  /// </summary>
  internal static unsafe IRPropertyContainer GetOrMakePropertyContainer(CyPcePropertySetCache* cache, Standard.ab* fileName) {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) cache);
    return ((QueryPhasedCache<IRPropertyContainer>) gcHandle.Target).GetOrMakeElement((Identifier) new string(Module1.lxe(fileName)));
  }
  /// <summary>
  /// 8 bytes is exactly the one GCHandle field that GetOrMakePropertyContainer reads. If kea
  /// throws, num stays 0 and the raw block is deleted.
  /// </summary>
  internal static unsafe CyPcePropertySetCache* CreatePropertySetCache() {
    CyPcePropertySetCache* _Ptr = (CyPcePropertySetCache*) @new(8ul);
    int num = 0;
    CyPcePropertySetCache* cyPcePropertySetCachePtr;
    try {
      if (_Ptr != null) {
        cyPcePropertySetCachePtr = Module1.kea(_Ptr);
        num = 1;
      } else {
        cyPcePropertySetCachePtr = (CyPcePropertySetCache*) null;
        num = 1;
      }
    } finally {
      if (num == 0)
        delete((void*) _Ptr);
    }
    return cyPcePropertySetCachePtr;
  }
  /// <summary>
  /// Tolerates null; otherwise keb tears the cache down before the memory is deleted, and it must
  /// run in that order.
  /// </summary>
  internal static unsafe void DestroyPropertySetCache(CyPcePropertySetCache* victim) {
    if (victim == null)
      return;
    Module1.keb(victim);
    delete((void*) victim);
  }
  /// <summary>
  /// Zeroes the slot without releasing anything, unlike ResetAgi, which passes 0 to ken.
  /// </summary>
  internal static unsafe agi* ClearAgiHandle(agi* handle)
  {
    *(long*) handle = 0L;
    return handle;
  }
  internal static unsafe void ResetAgi(agi* handle)
    => Module1.ken(handle, 0L);
  internal static unsafe void ReleaseAgjStorage(Standard.agj* storage)
    => Module1.kik((Standard.agb*) storage);
  internal static unsafe void ReleaseAgkStorage(Standard.agk* storage)
    => Module1.kio((Standard.afz*) storage);
  internal static unsafe void ReleaseAghStorage(Standard.agh* storage)
    => Module1.kih((Standard.afy*) storage);
  /// <summary>
  /// Forwards to keo with 0 and false as its two trailing arguments.
  /// </summary>
  internal static unsafe IRProperties3D CreatePointSetProperties(CyPointSetMgr* pMgr, Standard.ej* setIds, Standard.aaz* groupIdToSetIdMap, Standard.em* propertyNameToPropertyNameIdMap)
    => Module1.keo(pMgr, setIds, groupIdToSetIdMap, propertyNameToPropertyNameIdMap, 0L, false);
  /// <summary>
  /// Copies each field description from kew's list into types, in list order.
  /// </summary>
  internal static unsafe void RegisterGroupFields(PceGroupIdMapper* mapper, TypeInfo types) {
    List<FieldDescription> onDiskFieldMetadata = Module1.kew(mapper);
    for (int index = 0; index < onDiskFieldMetadata.Count; ++index)
      types.AddField(onDiskFieldMetadata[index]);
  }
  internal static unsafe void ReleaseAgmStorage(Standard.agm* storage)
    => Module1.kiv((Standard.aga*) storage);
  /// <summary>
  /// AssignAaz and AssignEi copy source into target through khc and kgz and return target, for
  /// chained assignment.
  /// </summary>
  internal static unsafe Standard.aaz* AssignAaz(Standard.aaz* target, Standard.aaz* source) {
    Module1.khc((Standard.aay*) target, (Standard.aay*) source);
    return target;
  }
  internal static unsafe Standard.ei* AssignEi(Standard.ei* target, Standard.ei* source) {
    Module1.kgz((Standard.om*) target, (Standard.om*) source);
    return target;
  }
  /// <summary>
  /// kfm always tears the mapper down; bit 0 of flags decides whether its memory is also deleted.
  /// For example, flags 1 deletes it and flags 0 does not. The same address is returned either way.
  /// </summary>
  internal static unsafe void* DeleteMapperWithFlag(PceGroupIdMapper* mapper, uint flags)
  {
    Module1.kfm(mapper);
    if (((int) flags & 1) != 0)
      delete((void*) mapper);
    return (void*) mapper;
  }
  /// <summary>
  /// Passes 0.0f as the extra argument to kft along with the new size.
  /// </summary>
  internal static unsafe void ResizeVector(Standard.NativeRecord18* vector, ulong newSize)
    => Module1.kft(vector, newSize, 0.0f);
  [DebuggerStepThrough]
  internal static unsafe void FreeAgqHandle(AgqHandle* handle)
  {
    ((GCHandle) new IntPtr(*(long*) handle)).Free();
    *(long*) handle = 0L;
  }
  /// <summary>
  /// The value sits 16 bytes into the node that the iterator points at; GetAgrFromIterator and
  /// GetAgsFromIterator use offset 24 for their node types.
  /// </summary>
  internal static unsafe Standard.agl* GetAglFromAfx(Standard.afv.afx* iterator)
    => (Standard.agl*) (*(byte**) iterator + 16);
  /// <summary>
  /// Two iterators differ when their first 8 bytes, the node pointers, differ; the same rule holds
  /// for IsNotEqualConstIterator.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsNotEqualAfw(Standard.afv.afw* left, Standard.afv.afw* right)
  {
    return *(long*) left != *(long*) right;
  }
  internal static unsafe Standard.agr* GetAgrFromIterator(Standard.afy.iterator* iterator)
    => (Standard.agr*) (*(byte**) iterator + 24);
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsNotEqualConstIterator(Standard.afy.const_iterator* left, Standard.afy.const_iterator* right)
  {
    return *(long*) left != *(long*) right;
  }
  internal static unsafe Standard.ags* GetAgsFromIterator(Standard.agb.iterator* iterator)
    => (Standard.ags*) (*(byte**) iterator + 24);
  /// <summary>
  /// Advances in place through kkt, viewed as a const_iterator, and returns the same iterator.
  /// </summary>
  internal static unsafe Standard.agb.iterator* IncrementAgbIterator(Standard.agb.iterator* iterator) {
    Module1.kkt((Standard.agb.const_iterator*) iterator);
    return iterator;
  }
}
