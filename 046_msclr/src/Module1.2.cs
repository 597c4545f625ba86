/*
 * Thin native helpers for Module1. Most methods take a raw pointer to a native object and do one
 * of two things: pass it, reinterpreted as a related type, to another Module1 routine, or read and
 * write its leading 64-bit word directly. Iterator helpers treat an iterator's first eight bytes
 * as its node pointer. Equality checks compare only that word, and value accessors add a fixed
 * byte offset to it. The release helpers pass the whole block to a single delete and ignore the
 * count argument. Several construct helpers share one try/finally shape that reaches the
 * two-argument delete only when the construction call throws.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using TaskModel;

internal unsafe partial class Module1
{
    /// <summary>
    /// Always returns 7; the writer behind self is never read.
    /// </summary>
    internal static unsafe int GetSeven(ImpExportTxtWriter* self)
    {
        return 7;
    }

    /// <summary>
    /// Does nothing; neither pointer is read or changed.
    /// </summary>
    internal static unsafe void ConvertExportPair(CoExportConvert* self, CoExportConvert* other)
    {
    }

    /// <summary>
    /// Unlike the other exporter finishers here, this one calls nothing, so no gfj step runs for
    /// this writer type.
    /// </summary>
    internal static unsafe void FinishRepExtExport(ImpExportRepExtWriter* self)
    {
    }

    internal static unsafe void FinishRepExport(ImpExportRepWriter* self)
    {
        // The cast to ImpNonGriddedExporterBase reuses the writer's own address, so it is only
        // valid while that base starts the writer's layout. The Pts, Ptx, Xyz, Sima and Syy
        // finishers below make the same call.
        gfj((ImpNonGriddedExporterBase*)self);
    }

    internal static unsafe void ReleaseAutoCursor(ImpAutoCursor* self)
    {
        // The cursor is handed to gpo as a CWaitCursor at the same address; nothing else is
        // released here.
        gpo((CWaitCursor*)self);
    }

    internal static unsafe void FinishPtsExport(ImpExportPtsWriter* self)
    {
        gfj((ImpNonGriddedExporterBase*)self);
    }

    internal static unsafe void FinishPtxExport(ImpExportPtxWriter* self)
    {
        gfj((ImpNonGriddedExporterBase*)self);
    }

    internal static unsafe void FinishXyzExport(ImpExportXyzWriter* self)
    {
        gfj((ImpNonGriddedExporterBase*)self);
    }

    internal static unsafe void FinishSimaExport(ImpExportSimaWriter* self)
    {
        gfj((ImpNonGriddedExporterBase*)self);
    }

    internal static unsafe void DestroyBuffer(Standard.qd* self)
    {
        // gkg receives the buffer viewed as Standard.ol, so qd must begin with an ol layout.
        gkg((Standard.ol*)self);
    }

    [SpecialName]
    internal static unsafe Standard.qd* CopyAssign(Standard.qd* self, Standard.qd* other)
    {
        // Both operands are viewed as ol for gjb, then self is returned so assignments can chain
        // as a C++ operator= would.
        gjb((Standard.ol*)self, (Standard.ol*)other);
        return self;
    }

    internal static unsafe void ReleasePairStorage(Standard.qf* self)
    {
        // gjz gets the pair storage viewed as Standard.pf; nothing else is cleared here.
        gjz((Standard.pf*)self);
    }

    internal static unsafe void FinishSyyExport(ImpExportSyyWriter* self)
    {
        gfj((ImpNonGriddedExporterBase*)self);
    }

    internal static unsafe Standard.fc.iterator* ToConstIterator(Standard.fc.iterator* self)
    {
        // gkq works on the same memory viewed as a const_iterator. The returned pointer is the
        // argument itself, so any change gkq makes shows through the caller's iterator.
        gkq((Standard.fc.const_iterator*)self);
        return self;
    }

    internal static unsafe CyPsSet* ReadPointer(fe* self)
    {
        // The first 8 bytes of fe are read as a CyPsSet pointer; a zero field comes back as null
        // without a check.
        return *(CyPsSet**)self;
    }

    internal static unsafe void ClearQnStorage(Standard.qn* self)
    {
        gjq(self);
    }

    internal static unsafe void ClearQsStorage(Standard.NativeRecord04* self)
    {
        gjy(self);
    }

    internal static unsafe void ClearQuStorage(Standard.qu* self)
    {
        gkh(self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorNotEqual(Standard.ol.const_iterator* self, Standard.ol.const_iterator* _Right)
    {
        // Two iterators differ exactly when their first 64-bit words differ, which is the node
        // pointer that GetIteratorNode reads; later bytes are ignored.
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe ImpDbObjRef* GetValuePointer(Standard.dd.iterator* self)
    {
        // The stored ImpDbObjRef starts 24 bytes past the node address, e.g. a node at 4096 gives
        // a value at 4120. The node pointer itself is not null-checked.
        return (ImpDbObjRef*)(*(byte**)self + 24);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreComponentRefsEqual(Standard.an* self, ImpDbObjRef* _Left, ImpDbObjRef* _Right)
    {
        // self is unused; the result is mek's comparison of the two refs viewed as
        // ImpDbComponentRef.
        return mek((ImpDbComponentRef*)_Left, (ImpDbComponentRef*)_Right);
    }

    internal static unsafe void FreeNode(Standard.iu* self, Standard.hn._Node* _Ptr, ulong count)
    {
        // count is ignored: one delete frees the whole node block, so the block must come from a
        // single allocation that delete can release.
        delete((void*)_Ptr);
    }

    internal static unsafe void DestroyHistoryRange(Standard.qn* self, CyPsCursorBdDfs.History* _First, CyPsCursorBdDfs.History* _Last)
    {
        // The default tag carries no data; it only selects which got overload handles the
        // destruction of the History range.
        Standard._Nonscalar_ptr_iterator_tag tag = default(Standard._Nonscalar_ptr_iterator_tag);
        got(_First, _Last, (Standard.qx*)self, tag);
    }

    internal static unsafe void FreeHistoryBlock(Standard.qx* self, CyPsCursorBdDfs.History* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void FreeAnnotationBlock(Standard.qz* self, ImpAnnotation** _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void FreePointSetBlock(Standard.rb* self, CyDbPointSet** _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorEqual(Standard.ol.const_iterator* self, Standard.ol.const_iterator* _Right)
    {
        // Uses the same word comparison as IsIteratorNotEqual, so for the same pair the two always
        // return opposite answers.
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe Standard.rv._Node* GetIteratorNode(Standard.ol.const_iterator* self)
    {
        // Returns the stored node pointer without dereferencing it; a zero word comes back as
        // null.
        return *(Standard.rv._Node**)self;
    }

    internal static unsafe void FreeSelectableBlock(Standard.rc* self, ImpSelectableObj** _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void DestroyBaseInfoRange(Standard.qt* self, BaseInfo* _First, BaseInfo* _Last)
    {
        // gok gets self as Standard.ra, the same type that FreeBaseInfoBlock takes for releasing
        // BaseInfo blocks.
        gok(_First, _Last, (Standard.ra*)self);
    }

    internal static unsafe void FreeBaseInfoBlock(Standard.ra* self, BaseInfo* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe Standard.rt._Node** GetNodeSlot(Standard.rt._Node* _Pnode)
    {
        // No memory is touched; the node is reinterpreted as a pointer to its first pointer-sized
        // field, so callers can read or overwrite that leading link through the result.
        return (Standard.rt._Node**)_Pnode;
    }

    internal static unsafe void FreeStNode(Standard.st* self, Standard.rt._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe Standard.ru._Node** GetRuNodeSlot(Standard.ru._Node* _Pnode)
    {
        return (Standard.ru._Node**)_Pnode;
    }

    internal static unsafe void FreeSuNode(Standard.su* self, Standard.ru._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe Standard.rv._Node** GetRvNodeSlot(Standard.rv._Node* _Pnode)
    {
        return (Standard.rv._Node**)_Pnode;
    }

    internal static unsafe ImpDbObjRef* AsDbObjRef(Standard.qv* _Val)
    {
        return (ImpDbObjRef*)_Val;
    }

    internal static unsafe void FreeSxNode(Standard.sx* self, Standard.rv._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe Standard.ol.const_iterator* IncrementConstIterator(Standard.ol.const_iterator* self)
    {
        gmv(self);
        return self;
    }

    internal static unsafe Standard.ol.const_iterator* DecrementConstIterator(Standard.ol.const_iterator* self)
    {
        gmu(self);
        return self;
    }

    internal static unsafe void ConstructAtPointer(Standard.iq* self, Standard.NativeString* _Ptr, Standard.NativeString* _Val)
    {
        Standard.NativeString* target;
        // memory and target both hold _Ptr's address and are used only on the exception path in
        // finally.
        void* memory = (void*)_Ptr;
        target = _Ptr;
        // constructed is set true at the end of both branches, so it stays false only if lxr
        // throws before returning.
        bool constructed = false;
        try
        {
            // A null target counts as done: nothing is built and finally frees nothing.
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                // lxr builds the element at _Ptr from _Val; if it throws, the flag below is never
                // set.
                lxr(_Ptr, _Val);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                // Reached only when lxr threw. The original address goes to the two-argument
                // delete, then the exception continues to the caller.
                delete((void*)target, memory);
            }
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPfConstIteratorEqual(Standard.pf.const_iterator* self, Standard.pf.const_iterator* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPfConstIteratorNotEqual(Standard.pf.const_iterator* self, Standard.pf.const_iterator* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPgConstIteratorEqual(Standard.pg.const_iterator* self, Standard.pg.const_iterator* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe void FreeStNodeChain(Standard.st* self, Standard.rt._Node* _Ptr)
    {
        gol(_Ptr);
    }

    internal static unsafe void FreeSxNodeChain(Standard.sx* self, Standard.rv._Node* _Ptr)
    {
        gom(_Ptr);
    }

    internal static unsafe Standard.pf.const_iterator* IncrementPfConstIterator(Standard.pf.const_iterator* self)
    {
        gnu(self);
        return self;
    }

    internal static unsafe Standard.rt._Node* GetPfNode(Standard.pf.const_iterator* self)
    {
        return *(Standard.rt._Node**)self;
    }

    internal static unsafe Standard.pg.const_iterator* IncrementPgConstIterator(Standard.pg.const_iterator* self)
    {
        gnv(self);
        return self;
    }

    internal static unsafe Standard.ru._Node* GetPgNode(Standard.pg.const_iterator* self)
    {
        return *(Standard.ru._Node**)self;
    }

    internal static unsafe float* LowerBoundFloat(Standard.NativeRecord18* self, Standard.co _First, Standard.co _Last, float* _Ptr)
    {
        return goq(_First, _Last, _Ptr, (Standard.gh*)self);
    }

    internal static unsafe CyPsCursorBdDfs.History* LowerBoundHistory(Standard.qn* self, Standard.oi _First, Standard.oi _Last, CyPsCursorBdDfs.History* _Ptr)
    {
        Standard.oi last = _Last;
        return gpi(_First, last, _Ptr, (Standard.qx*)self);
    }

    /// <summary>
    /// Same guarded pattern as ConstructAtPointer, with lyl as the construction step for a Pnt3Dbl.
    /// </summary>
    internal static unsafe void ConstructPnt3Dbl(Standard.gc* self, Pnt3Dbl* _Ptr, Pnt3Dbl* _Val)
    {
        Pnt3Dbl* target;
        void* memory = (void*)_Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                lyl(_Ptr, _Val);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, memory);
            }
        }
    }

    internal static unsafe void ConstructExprPtr(Standard.ge* self, CyPsExprPtr* _Ptr, CyPsExprPtr* _Val)
    {
        CyPsExprPtr* target;
        void* memory = (void*)_Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                *(long*)_Ptr = 0L;
                // The line above writes zero into the target's first 8 bytes, so fgd starts from a
                // zero field rather than leftover bytes. fgd then receives the source's first 8
                // bytes as a plain 64-bit value, not a pointer to _Val.
                fgd((ex*)_Ptr, *(long*)_Val);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, memory);
            }
        }
    }

    /// <summary>
    /// Same guarded construct pattern, with lxp building the Vec3Flt.
    /// </summary>
    internal static unsafe void ConstructVec3Flt(Standard.gj* self, Vec3Flt* _Ptr, Vec3Flt* _Val)
    {
        Vec3Flt* target;
        void* memory = (void*)_Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                lxp(_Ptr, _Val);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, memory);
            }
        }
    }

    /// <summary>
    /// Same guarded construct pattern, with gmf building the History entry.
    /// </summary>
    internal static unsafe void ConstructHistory(Standard.qx* self, CyPsCursorBdDfs.History* _Ptr, CyPsCursorBdDfs.History* _Val)
    {
        CyPsCursorBdDfs.History* target;
        void* memory = (void*)_Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                gmf(_Ptr, _Val);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, memory);
            }
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCwNotEqual(Standard.cw* self, Standard.cw* _Right)
    {
        // Compares only the first 64-bit word of each cw.
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe ImpClassId* InitClassId197(ImpClassId* self)
    {
        *(short*)self = 197;
        return self;
    }

    internal static unsafe int CompareClassId113(ImpClassId* classId)
    {
        // The id is read as unsigned 16-bit, so a stored value with the high bit set becomes 32768
        // or more rather than negative. The constant goes to mev first and the id second, and
        // mev's result is returned unchanged.
        ushort id = *(ushort*)classId;
        return mev(113, id);
    }

    internal static unsafe int CompareClassId19(ImpClassId* classId)
    {
        ushort id = *(ushort*)classId;
        // Same shape as CompareClassId113, with 19 as the constant.
        return mev(19, id);
    }

    internal static unsafe int CompareClassId87(ImpClassId* classId)
    {
        ushort id = *(ushort*)classId;
        // Same shape, with 87 as the constant.
        return mev(87, id);
    }

    internal static unsafe int CompareClassId20(ImpClassId* classId)
    {
        ushort id = *(ushort*)classId;
        // Same shape, with 20 as the constant.
        return mev(20, id);
    }

    internal static unsafe int CompareClassId29(ImpClassId* classId)
    {
        ushort id = *(ushort*)classId;
        // Same shape, with 29 as the constant.
        return mev(29, id);
    }

    internal static unsafe void ClearUwStorage(Standard.uw* self)
    {
        gru((Standard.us*)self);
    }

    internal static unsafe sbyte** GetModuleNamePointers(ImpBasicModelImportModuleIfc* self)
    {
        // self is unused; every instance gets whatever array hnc returns.
        return hnc();
    }

    internal static unsafe Standard.NativeString* GetDnPointer(Standard.dn.iterator* self)
    {
        // The NativeString value sits 24 bytes into the node the iterator points at, matching the
        // offset used for dd nodes.
        return (Standard.NativeString*)(*(byte**)self + 24);
    }

    internal static unsafe Standard.bz.cb* ResetCbPointer(Standard.bz.cb* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe CyImportScanData* GetImportScanData(Standard.bz.cb* self)
    {
        // This value sits 16 bytes into the node, not 24 as in the other iterator accessors in
        // this file.
        return (CyImportScanData*)(*(byte**)self + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCaNotEqual(Standard.bz.ca* self, Standard.bz.ca* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe ZfsProjMetaGroup* GetMetaGroupFirst(Standard.us.iterator* self)
    {
        // GetMetaGroupCurrent computes the identical address, so the two are interchangeable.
        return (ZfsProjMetaGroup*)(*(byte**)self + 24);
    }

    internal static unsafe ZfsProjMetaGroup* GetMetaGroupCurrent(Standard.us.iterator* self)
    {
        return (ZfsProjMetaGroup*)(*(byte**)self + 24);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsUsConstIteratorNotEqual(Standard.us.const_iterator* self, Standard.us.const_iterator* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe Standard.ve._Node** GetVeNodeSlot(Standard.ve._Node* _Pnode)
    {
        return (Standard.ve._Node**)_Pnode;
    }

    internal static unsafe void FreeVeNode(Standard.vl* self, Standard.ve._Node* _Ptr, ulong count)
    {
        // count is ignored; the node goes to a single delete.
        delete((void*)_Ptr);
    }

    internal static unsafe void FreeProjectBlock(Standard.vc* self, ImpProject** _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void InsertRangeFj(Standard.fj* self, Standard.cv _Where, Standard.ir _First, Standard.ir _Last)
    {
        Standard.forward_iterator_tag forward_iterator_tag = default(Standard.forward_iterator_tag);
        // The forward_iterator_tag only chooses the gtf overload; the range is passed by value.
        gtf(self, _Where, _First, _Last, forward_iterator_tag);
    }

    internal static unsafe void InsertRangeBz(Standard.bz* self, Standard.bz.ca _Where, Standard.bz.ca _First, Standard.bz.ca _Last)
    {
        Standard.forward_iterator_tag forward_iterator_tag = default(Standard.forward_iterator_tag);
        // Same tag dispatch as InsertRangeFj, here with gtg and bz iterators for all three
        // positions.
        gtg(self, _Where, _First, _Last, forward_iterator_tag);
    }

    internal static unsafe ImpDbObjRef* FindLowerBoundDb(Standard.lb* self, Standard.ai _First, Standard.ai _Last, ImpDbObjRef* _Ptr)
    {
        return gti(_First, _Last, _Ptr, (Standard.ih*)self);
    }

    internal static unsafe CySMTargetInfo* FindLowerBoundTarget(Standard.fj* self, Standard.ir _First, Standard.ir _Last, CySMTargetInfo* _Ptr)
    {
        return gtn(_First, _Last, _Ptr, (Standard.gr*)self);
    }

    internal static void FreeRaw(void* p)
    {
        delete(p);
    }

    internal static void* AllocateRaw(ulong s)
    {
        // s goes straight to @new; FreeRaw is the matching release through delete.
        return @new(s);
    }

    internal static void ThrowIfFailed(int hr)
    {
        // This one code is routed to AfxThrowMemoryException. Any other value, as well as any
        // return from that call, reaches AfxThrowOleException, so no path leaves this method
        // without one of those calls.
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    internal static unsafe void FreeWfNode(Standard.wg* self, Standard.wf._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void AssignNodePointer(Standard.wh* self, Standard.wf._Node** _Ptr, Standard.wf._Node** _Val)
    {
        // The value is copied only when the destination slot is non-null; a null slot is skipped
        // silently.
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)_Val;
        }
    }

    internal static unsafe CyProfile* GetProfile()
    {
        // Returns the pointer held in eyb as is, without checking or creating anything.
        return eyb;
    }

    internal static unsafe void ReleaseHandle(CCycloneSMZfsInfo* self)
    {
        // The first 8 bytes of the info object hold the handle; zero means there is nothing to
        // close.
        ulong handle = (ulong)(*(long*)self);
        if (handle != 0ul)
        {
            // Zeroing after CloseHandle makes a second call do nothing instead of closing the same
            // value again.
            CloseHandle(handle);
            *(long*)self = 0L;
        }
    }

    internal static unsafe ImpClassId* InitClassId272(ImpClassId* self)
    {
        *(short*)self = 272;
        return self;
    }

    internal static unsafe void ClearWrStorage(Standard.wr* self)
    {
        hae((Standard.wo*)self);
    }

    internal static unsafe void ClearWsStorage(Standard.ws* self)
    {
        hah((Standard.wp*)self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsC10Project(ICyImportJob project)
    {
        // Only a C10 job can qualify; any other type returns false without looking at children.
        if (project.JobType == CyJobType.C10)
        {
            IList<ICyImportJob> childJobs = project.ChildJobs;
            // Only direct children are checked, not their descendants; an empty list leaves the
            // loop at once and gives false.
            for (int j = 0; j < childJobs.Count; j++)
            {
                // The first child of either listed type ends the search with true; later children
                // are not visited.
                if (childJobs[j].JobType == CyJobType.Store || childJobs[j].JobType == CyJobType.RegisterGeoRefer)
                {
                    return true;
                }
            }
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWoNotEqual(Standard.wo.const_iterator* self, Standard.wo.const_iterator* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe Standard.ww* GetWwPointer(Standard.wp.iterator* self)
    {
        // The ww value starts 24 bytes into the current node.
        return (Standard.ww*)(*(byte**)self + 24);
    }

    internal static unsafe Standard.wp.iterator* IncrementWpIterator(Standard.wp.iterator* self)
    {
        // The mutable iterator is advanced in place by the const_iterator routine hbx, then
        // returned for chaining.
        hbx((Standard.wp.const_iterator*)self);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWpConstIteratorEqual(Standard.wp.const_iterator* self, Standard.wp.const_iterator* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWpConstIteratorNotEqual(Standard.wp.const_iterator* self, Standard.wp.const_iterator* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe Standard.tl* GetTlPointer(Standard.pf.iterator* self)
    {
        return (Standard.tl*)(*(byte**)self + 24);
    }

    internal static unsafe Standard.pf.iterator* IncrementPfIterator(Standard.pf.iterator* self)
    {
        // Advances through gnu, the same routine IncrementPfConstIterator uses.
        gnu((Standard.pf.const_iterator*)self);
        return self;
    }

    internal static unsafe void DestroyAbObject(Standard.wz* self)
    {
        // The wz object is destroyed through lyb as a NativeString at the same address.
        lyb((Standard.NativeString*)self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWoConstIteratorEqual(Standard.wo.const_iterator* self, Standard.wo.const_iterator* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe Standard.xb._Node* GetXbNode(Standard.wo.const_iterator* self)
    {
        return *(Standard.xb._Node**)self;
    }

    internal static unsafe Standard.wp.const_iterator* IncrementWpConstIterator(Standard.wp.const_iterator* self)
    {
        // IncrementWpConstIteratorOp below uses hcs instead of hbx on the same iterator type.
        hbx(self);
        return self;
    }

    internal static unsafe Standard.xc._Node* GetXcNode(Standard.wp.const_iterator* self)
    {
        return *(Standard.xc._Node**)self;
    }

    internal static unsafe void FreeWyBlock(Standard.wy* self, CyImportScanData** _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe Standard.xb._Node** GetXbNodeSlot(Standard.xb._Node* _Pnode)
    {
        // Reinterprets the node as a pointer to its leading link field; nothing is read.
        return (Standard.xb._Node**)_Pnode;
    }

    internal static unsafe Standard.NativeString* AsAbPointer(Standard.wz* _Val)
    {
        // Same address viewed as NativeString; nothing is copied.
        return (Standard.NativeString*)_Val;
    }

    internal static unsafe void FreeXfNode(Standard.xf* self, Standard.xb._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe Standard.xc._Node** GetXcNodeSlot(Standard.xc._Node* _Pnode)
    {
        return (Standard.xc._Node**)_Pnode;
    }

    internal static unsafe ImpDbObjRef* AsDbObjRefWw(Standard.ww* _Val)
    {
        return (ImpDbObjRef*)_Val;
    }

    internal static unsafe void FreeXhNode(Standard.xh* self, Standard.xc._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe Standard.wo.const_iterator* IncrementWoConstIterator(Standard.wo.const_iterator* self)
    {
        // hcq moves the iterator in place; DecrementWoConstIterator uses hcp for the other
        // direction.
        hcq(self);
        return self;
    }

    internal static unsafe Standard.wo.const_iterator* DecrementWoConstIterator(Standard.wo.const_iterator* self)
    {
        hcp(self);
        return self;
    }

    internal static unsafe ImpDbObjRef* AsDbObjRefTl(Standard.tl* _Val)
    {
        return (ImpDbObjRef*)_Val;
    }

    internal static unsafe Standard.wp.const_iterator* IncrementWpConstIteratorOp(Standard.wp.const_iterator* self)
    {
        // Uses hcs rather than the hbx of IncrementWpConstIterator; both return the same pointer
        // they were given.
        hcs(self);
        return self;
    }

    internal static unsafe Standard.pf.const_iterator* IncrementPfConstIterator2(Standard.pf.const_iterator* self)
    {
        // Uses hct, not the gnu of IncrementPfConstIterator.
        hct(self);
        return self;
    }

    internal static unsafe void FreeXaBlock(Standard.xa* self, RegInfo* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe Standard.my.const_iterator* IncrementMyConstIterator(Standard.my.const_iterator* self)
    {
        hcu(self);
        return self;
    }

    internal static unsafe Standard.NativeString* FindLowerBoundAb(Standard.NativeRecord20* self, Standard.it _First, Standard.it _Last, Standard.NativeString* _Ptr)
    {
        return hdq(_First, _Last, _Ptr, (Standard.iq*)self);
    }

    internal static unsafe Pnt3Dbl* FindLowerBoundPnt3Dbl(Standard.NativeRecord06* self, Standard.ew _First, Standard.ew _Last, Pnt3Dbl* _Ptr)
    {
        Standard.ew last = _Last;
        // The range and pointer go to hdw, with self viewed as Standard.gc.
        return hdw(_First, last, _Ptr, (Standard.gc*)self);
    }

    /// <summary>
    /// Follows the guarded construct pattern rather than assigning: fyh builds the element at _Ptr,
    /// and only a throw from fyh leads to the two-argument delete.
    /// </summary>
    internal static unsafe void AssignTransformation(Standard.nj* self, ImpTransformation* _Ptr, ImpTransformation* _Val)
    {
        ImpTransformation* target;
        void* memory = (void*)_Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                fyh(_Ptr, _Val);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, memory);
            }
        }
    }

    internal static unsafe sbyte* GetTimeString(long* _Time)
    {
        // _ctime64 returns text in a buffer owned by the C runtime, so copy it before the next
        // ctime-style call. It returns null for an out-of-range time.
        return _ctime64(_Time);
    }

    internal static unsafe long GetTimeValue(long* _Time)
    {
        // _time64 also writes the current time into *_Time when _Time is non-null, besides
        // returning it.
        return _time64(_Time);
    }

    /// <summary>
    /// Writes nothing; buf and size are ignored.
    /// </summary>
    internal static unsafe void WriteBuffer(CNamedPipe* self, sbyte* buf, int size)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    internal static unsafe void FlushPipe(CNamedPipe* self)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPipeOpen(CNamedPipe* self)
    {
        // Always reports the pipe as open, whatever its state.
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPipeClosed(CNamedPipe* self)
    {
        // Always false, the mirror of IsPipeOpen.
        return false;
    }

    internal static unsafe int GetBlockStatsVersion(ImpBlockStatsCollector* self)
    {
        // Always returns 15, the same value GetPtbVersion returns.
        return 15;
    }

    internal static unsafe int GetPtbVersion(ImpPtbWriter* self)
    {
        return 15;
    }

    internal static unsafe void ClearDArrayStorage(ImpDArrayPnt3Dbl* self)
    {
        lwn((ImpDArrayStorage*)self);
    }

    internal static unsafe long EstimateBlockCount(ImpPtbWriter* self, long size)
    {
        // Adds one block per started million units, truncating toward zero. For example 2,500,000
        // gives 3.5 and becomes 3, 0 gives 1, and 1,000,000 gives 2.
        return (long)(size / 1e+06 + 1.0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SupportsPce(CyPsSetInBasePce* self)
    {
        // Always true, while every count method below returns 0.
        return true;
    }

    internal static unsafe int GetCursorCount(CyPsSetInBasePce* self, CyPsCursorIdx* n)
    {
        // Returns 0 without reading n.
        return 0;
    }

    internal static unsafe int GetCursorCount(CyPsSetInBasePce* self, CyPsCursorExpr* n)
    {
        return 0;
    }

    internal static unsafe int GetBdCount(CyPsSetInBasePce* self, CyPsCursorBd* n)
    {
        return 0;
    }

    /// <summary>
    /// The precise flag has no effect; the result is always 0.
    /// </summary>
    internal static unsafe int GetCursorCountPrecise(CyPsSetInBasePce* self, CyPsCursorIdx* n, [MarshalAs(UnmanagedType.U1)] bool precise)
    {
        return 0;
    }

    internal static unsafe int GetCursorCountPrecise(CyPsSetInBasePce* self, CyPsCursorBd* n, [MarshalAs(UnmanagedType.U1)] bool precise)
    {
        return 0;
    }

    internal static unsafe int GetCursorCountPrecise(CyPsSetInBasePce* self, CyPsCursorExpr* n, [MarshalAs(UnmanagedType.U1)] bool precise)
    {
        return 0;
    }

    internal static unsafe int GetBlockAddressCount(CyPsSetInBasePce* self, CyPointBlockAddress* rPointBlockAddr)
    {
        return 0;
    }

    internal static unsafe int GetBlockAddressCount(CyPsSetInBasePce* self, CyPsCursorBlock* n)
    {
        return 0;
    }

    /// <summary>
    /// Nothing is cached and none of the arguments is read.
    /// </summary>
    internal static unsafe void CacheExpression(CyPsSetInBasePce* self, CyPsExprPtr* rpExpr, int depth, [MarshalAs(UnmanagedType.U1)] bool bCreateCache)
    {
    }

    internal static unsafe ImpClassId* InitClassId346(ImpClassId* self)
    {
        *(short*)self = 346;
        return self;
    }

    internal static unsafe void ResetInsertionConstraints(SECDockInsertionConstraints* self)
    {
        // The dock constraints are reset through mlu as SECDynGridInsertConstraints at the same
        // address.
        mlu((SECDynGridInsertConstraints*)self);
    }

    internal static unsafe void ClearXuStorage(Standard.xu* self)
    {
        hjh((Standard.xt*)self);
    }

    internal static NVAggregateMemberSpecification CreateAggregateMemberSpec(IRPropertyContainer container)
    {
        // A new spec is returned on each call, tied to the given container and holding a fresh
        // NVElementaryNamedValues instance.
        NVAggregateMemberSpecification nVAggregateMemberSpecification = new NVAggregateMemberSpecification();
        nVAggregateMemberSpecification.Container = container;
        nVAggregateMemberSpecification.AggregatedProperties = new NVElementaryNamedValues();
        return nVAggregateMemberSpecification;
    }

    internal static unsafe void ClearOoStorage(Standard.pv* self)
    {
        hjn((Standard.oo*)self);
    }

    internal static unsafe void ConverpcEPointCloud(ImpViewportIfc* pViewport, Standard.lb* rBaseRefs)
    {
        // Forwards both arguments unchanged to hic.
        hic(pViewport, rBaseRefs);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWdNotEqual(Standard.wc.wd* self, Standard.wc.wd* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOoConstIteratorNotEqual(Standard.oo.const_iterator* self, Standard.oo.const_iterator* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe Standard.xt.const_iterator* IncrementXtConstIterator(Standard.xt.const_iterator* self)
    {
        hkh(self);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsXtConstIteratorEqual(Standard.xt.const_iterator* self, Standard.xt.const_iterator* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe Standard.xw._Node* GetXwNode(Standard.xt.const_iterator* self)
    {
        // Returns the raw node pointer stored in the iterator's first word.
        return *(Standard.xw._Node**)self;
    }

    internal static unsafe Standard.dd.iterator* IncrementDdIterator(Standard.dd.iterator* self)
    {
        // Advances in place through the const_iterator routine fuv and returns the same pointer.
        fuv((Standard.dd.const_iterator*)self);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOoConstIteratorEqual(Standard.oo.const_iterator* self, Standard.oo.const_iterator* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe Standard.rf._Node* GetRfNode(Standard.oo.const_iterator* self)
    {
        return *(Standard.rf._Node**)self;
    }

    internal static unsafe ImpDbObjRef* AsDbObjRefTm(Standard.tm* _Val)
    {
        return (ImpDbObjRef*)_Val;
    }

    internal static unsafe Standard.xw._Node** GetXwNodeSlot(Standard.xw._Node* _Pnode)
    {
        return (Standard.xw._Node**)_Pnode;
    }

    internal static unsafe ImpDbObjRef* AsDbObjRefXv(Standard.xv* _Val)
    {
        return (ImpDbObjRef*)_Val;
    }

    internal static unsafe void FreeXzNode(Standard.xz* self, Standard.xw._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe Standard.xt.const_iterator* IncrementXtConstIteratorOp(Standard.xt.const_iterator* self)
    {
        hlc(self);
        return self;
    }

    internal static unsafe Standard.rf._Node** GetRfNodeSlot(Standard.rf._Node* _Pnode)
    {
        return (Standard.rf._Node**)_Pnode;
    }

    internal static unsafe ImpDbObjRef* AsDbObjRefTa(Standard.ta* _Val)
    {
        return (ImpDbObjRef*)_Val;
    }

    internal static unsafe void FreeSeNode(Standard.se* self, Standard.rf._Node* _Ptr, ulong count)
    {
        // count is ignored; the node goes to a single delete.
        delete((void*)_Ptr);
    }

    internal static unsafe Standard.oo.const_iterator* IncrementOoConstIterator(Standard.oo.const_iterator* self)
    {
        hlj(self);
        return self;
    }

    internal static unsafe Standard.oo.const_iterator* DecrementOoConstIterator(Standard.oo.const_iterator* self)
    {
        hli(self);
        return self;
    }

    internal static unsafe Standard.pg.const_iterator* IncrementPgConstIterator2(Standard.pg.const_iterator* self)
    {
        hlk(self);
        return self;
    }

    internal static unsafe void FreeSeRfNode(Standard.se* self, Standard.rf._Node* _Ptr)
    {
        // Unlike FreeSeNode, this overload has no count and frees through hme rather than delete.
        hme(_Ptr);
    }

    internal static unsafe CyPsExprPtr* FindLowerBoundExpr(Standard.ey* self, Standard.be _First, Standard.be _Last, CyPsExprPtr* _Ptr)
    {
        // self is passed as Standard.ge, the type ConstructExprPtr takes.
        return hmi(_First, _Last, _Ptr, (Standard.ge*)self);
    }

    internal static unsafe ImpClassId* InitClassId141(ImpClassId* self)
    {
        *(short*)self = 141;
        return self;
    }

    internal static unsafe ImpPtsReader* OpenPtsReader(ImpPtsReader* self, sbyte* fileName)
    {
        // mni opens through the ImpPtsFileBase view, and self is returned; ClosePtsReader is the
        // matching call through mnj.
        mni((ImpPtsFileBase*)self, fileName);
        return self;
    }

    internal static unsafe void ClosePtsReader(ImpPtsReader* self)
    {
        mnj((ImpPtsFileBase*)self);
    }

    internal static unsafe void ClearYkStorage(Standard.yk* self)
    {
        hov(self);
    }

    internal static unsafe void ClearYmStorage(Standard.ym* self)
    {
        how(self);
    }

    internal static unsafe void ClearYgStorage(Standard.yg* self)
    {
        hoy(self);
    }

    internal static unsafe void FreeYvNode(Standard.yv* self, Standard.yt._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void FreeYwNode(Standard.yw* self, Standard.yu._Node* _Ptr, ulong count)
    {
        // count is ignored; the yu node goes to a single delete.
        delete((void*)_Ptr);
    }

    internal static unsafe void AssignYxNodePointer(Standard.yx* self, Standard.yu._Node** _Ptr, Standard.yu._Node** _Val)
    {
        // As in AssignNodePointer, a null destination slot is skipped and nothing is written.
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)_Val;
        }
    }

    internal static unsafe void FreeYsBlock(Standard.ys* self, ImpVertex3d** _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe ImpAnnotationStruct* FindLowerBoundAnnotation(Standard.yj* self, Standard.yf _First, Standard.yf _Last, ImpAnnotationStruct* _Ptr)
    {
        return hpy(_First, _Last, _Ptr, (Standard.yq*)self);
    }

    internal static unsafe Vec3Flt* FindLowerBoundVec3Flt(Standard.NativeRecord10* self, Standard.ip _First, Standard.ip _Last, Vec3Flt* _Ptr)
    {
        Standard.ip last = _Last;
        // The range goes to hqh with self viewed as Standard.gj, the type ConstructVec3Flt takes.
        return hqh(_First, last, _Ptr, (Standard.gj*)self);
    }

    internal static unsafe ImpRgbData* FindLowerBoundRgb(Standard.ec* self, Standard.jd _First, Standard.jd _Last, ImpRgbData* _Ptr)
    {
        Standard.jd last = _Last;
        // self is passed as Standard.gi to hqi.
        return hqi(_First, last, _Ptr, (Standard.gi*)self);
    }

    /// <summary>
    /// Same guarded construct pattern, with hnr building the ImpAnnotationStruct at _Ptr.
    /// </summary>
    internal static unsafe void AssignAnnotationStruct(Standard.yq* self, ImpAnnotationStruct* _Ptr, ImpAnnotationStruct* _Val)
    {
        ImpAnnotationStruct* target;
        void* memory = (void*)_Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                hnr(_Ptr, _Val);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, memory);
            }
        }
    }
}
