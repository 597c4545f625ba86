internal partial class Module1 {
    /// <summary>
    /// Writes the constant 202 into the first two bytes of the class id and leaves any later bytes
    /// as they were. It returns the same pointer, so the call can stand where a constructed object
    /// is expected. The SetClassId methods further down follow the same pattern, each with its own
    /// constant.
    /// </summary>
    internal static unsafe ImpClassId* InitClassIdTo202(ImpClassId* self) {
        *(short*)self = 202;
        return self;
    }
    internal static unsafe void DestroyStorage(Standard.NativeRecord08* self) {
        // All teardown of the record is passed to hrg. self is not checked for null here, so
        // callers must pass a live record.
        hrg(self);
    }
    /// <summary>
    /// Zeroes the whole eight-byte field at the start of the handle without calling anything on the
    /// value it held. Whatever that value referred to must be owned and released elsewhere.
    /// </summary>
    internal static unsafe Standard.yz.zb* ClearHandle(Standard.yz.zb* self) {
        *(long*)self = 0L;
        return self;
    }
    /// <summary>
    /// count is not used. The block goes back through a single delete whatever count holds, so it
    /// must have come from one allocation of the whole block.
    /// </summary>
    internal static unsafe void DeallocatePoint(Standard.gg* self, Pnt3Flt* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Same release pattern as DeallocatePoint: count is ignored and the node memory is freed with
    /// delete.
    /// </summary>
    internal static unsafe void DeallocateNode(Standard.zd* self, Standard.zc._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// _Last is copied into a local before the call, so hry receives its own copy of the end
    /// iterator. self is reinterpreted as the Standard.gh that hry takes, and hry's result is
    /// returned unchanged.
    /// </summary>
    internal static unsafe float* UninitializedCopyFloats(Standard.NativeRecord18* self, Standard.io _First, Standard.io _Last, float* _Ptr) {
        Standard.io last = _Last;
        return hry(_First, last, _Ptr, (Standard.gh*)self);
    }
    /// <summary>
    /// Point version of the same forwarding. hrz gets the range, the destination buffer and self
    /// recast to Standard.gg, and its result is passed straight back.
    /// </summary>
    internal static unsafe Pnt3Flt* UninitializedCopyPoints(Standard.NativeRecord08* self, Standard.fg _First, Standard.fg _Last, Pnt3Flt* _Ptr) {
        Standard.fg last = _Last;
        return hrz(_First, last, _Ptr, (Standard.gg*)self);
    }
    /// <summary>
    /// Copies *_Val into caller-supplied storage at _Ptr through lwd. storage and target both keep
    /// the original address, so the finally block can still name it if lwd throws.
    /// </summary>
    internal static unsafe void ConstructPoint(Standard.gg* self, Pnt3Flt* _Ptr, Pnt3Flt* _Val) {
        Pnt3Flt* target;
        void* storage = (void*)_Ptr;
        target = _Ptr;
        bool constructed = false;
        // constructed becomes true only after lwd returns. If lwd throws, the finally block still
        // sees false and calls the two-argument delete on the same address, undoing the failed
        // construction before the exception continues. A null _Ptr skips the copy and still counts
        // as success, so nothing is deleted in that case.
        try {
            if (_Ptr != null) {
                lwd(_Ptr, _Val);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, storage);
            }
        }
    }
    internal static unsafe void InsertRangeAt(Standard.bz* self, Standard.bz.ca _Where, Standard.bz.cb _First, Standard.bz.cb _Last) {
        // The default forward_iterator_tag carries no data. Only its type reaches hsg, as the
        // iterator category for the range _First to _Last inserted at _Where.
        Standard.forward_iterator_tag tag = default(Standard.forward_iterator_tag);
        hsg(self, _Where, _First, _Last, tag);
    }
    /// <summary>
    /// self is reinterpreted as a Standard.ab and set from inputFolder through lws. This relies on
    /// that member sitting at offset zero of AutoDeleteDirs.
    /// </summary>
    internal static unsafe void InitInputFolder(AutoDeleteDirs* self, Standard.ab* inputFolder) {
        lws((Standard.ab*)self, inputFolder);
    }
    internal static unsafe void FreeBstr(_bstr_t* self) {
        // The wrapper's data pointer occupies the first eight bytes, and zero means nothing is
        // held. After hsx runs, the field is set to zero, so a second FreeBstr call, or any later
        // cleanup of the same wrapper, finds zero and does nothing.
        ulong data = (ulong)(*(long*)self);
        if (data != 0ul) {
            hsx(data);
            *(long*)self = 0L;
        }
    }
    internal static unsafe _variant_t* InitVariant(_variant_t* self) {
        // VariantInit marks the variant as VT_EMPTY without freeing anything. It must run on fresh
        // storage before the variant is used, and is paired with ClearVariant below.
        VariantInit((tagVARIANT*)self);
        return self;
    }
    internal static unsafe void ClearVariant(_variant_t* self) {
        // VariantClear releases what the variant holds, such as a BSTR or an interface reference,
        // and leaves it empty. The variant must have been set up first, for example through
        // InitVariant.
        VariantClear((tagVARIANT*)self);
    }
    /// <summary>
    /// Returns the address of the wrapper itself, typed as the slot that holds the interface
    /// pointer, without reading the stored pointer. Use GetDispatchPointer instead when the pointer
    /// value is wanted.
    /// </summary>
    internal static unsafe IDispatch** AsDispatchPointer(ATL.vs* self) {
        return (IDispatch**)self;
    }
    internal static unsafe CBCImportItem* GetImportItemHandle(boost.zp* self) {
        // Reads the first eight bytes of the holder as the raw object pointer. There is no null
        // check, so an empty holder yields a null pointer. The project and project group readers
        // below work the same way.
        return (CBCImportItem*)(*(long*)self);
    }
    internal static unsafe CBCProject* GetProjectHandle(boost.zq* self) {
        return (CBCProject*)(*(long*)self);
    }
    internal static unsafe CBCProjectGroup* GetProjectGroupHandle(boost.zr* self) {
        return (CBCProjectGroup*)(*(long*)self);
    }
    internal static unsafe MSXML2.IXMLDOMNode* GetRequiredXmlNode(HandleRecordS* self) {
        // A zero field is reported through _com_issue_error with a fixed HRESULT, rather than
        // being returned as a null node. A nonzero value is cast and returned unchanged.
        ulong pointer = (ulong)(*(long*)self);
        if (pointer == 0ul) {
            _com_issue_error(-2147467261);
        }
        return (MSXML2.IXMLDOMNode*)pointer;
    }
    internal static unsafe MSXML2.IXMLDOMNamedNodeMap* GetRequiredNamedNodeMap(HandleRecordT* self) {
        // Same null check as GetRequiredXmlNode, applied to the named-node-map holder.
        ulong pointer = (ulong)(*(long*)self);
        if (pointer == 0ul) {
            _com_issue_error(-2147467261);
        }
        return (MSXML2.IXMLDOMNamedNodeMap*)pointer;
    }
    internal static unsafe MSXML2.IXMLDOMElement* GetXmlElement(HandleRecordU* self) {
        // Unchecked read: a zero field comes back as a null element pointer, unlike
        // GetRequiredXmlElement below. Callers using this one must test the result themselves.
        return (MSXML2.IXMLDOMElement*)(*(long*)self);
    }
    internal static unsafe MSXML2.IXMLDOMElement* GetRequiredXmlElement(HandleRecordU* self) {
        // Checked counterpart of GetXmlElement. A zero field goes to _com_issue_error before any
        // cast happens.
        ulong pointer = (ulong)(*(long*)self);
        if (pointer == 0ul) {
            _com_issue_error(-2147467261);
        }
        return (MSXML2.IXMLDOMElement*)pointer;
    }
    internal static unsafe MSXML2.IXMLDOMProcessingInstruction* GetXmlProcessingInstruction(HandleRecordV* self) {
        return (MSXML2.IXMLDOMProcessingInstruction*)(*(long*)self);
    }
    /// <summary>
    /// Zeroes the stored document pointer without calling anything on the interface it held, then
    /// returns self for chaining.
    /// </summary>
    internal static unsafe HandleRecordX* ClearXmlDocument(HandleRecordX* self) {
        *(long*)self = 0L;
        return self;
    }
    internal static unsafe MSXML2.IXMLDOMDocument2* GetXmlDocument(HandleRecordX* self) {
        // Unchecked read of the document pointer, so an empty holder gives null.
        // GetRequiredXmlDocument below is the checking form.
        return (MSXML2.IXMLDOMDocument2*)(*(long*)self);
    }
    internal static unsafe MSXML2.IXMLDOMDocument2* GetRequiredXmlDocument(HandleRecordX* self) {
        // A zero field is reported through _com_issue_error. Only a nonzero value reaches the cast
        // to IXMLDOMDocument2.
        ulong pointer = (ulong)(*(long*)self);
        if (pointer == 0ul) {
            _com_issue_error(-2147467261);
        }
        return (MSXML2.IXMLDOMDocument2*)pointer;
    }
    internal static unsafe boost.zp* GetSubobjectAt16(Standard.zg.zh* self) {
        // Adds 16 to the pointer value stored in the holder, not to the holder's own address. A
        // stored value of 4096 yields 4112. A zero field yields 16 rather than null, so the holder
        // must be filled before this is called.
        return (boost.zp*)(*(long*)self + 16L);
    }
    internal static unsafe void DeallocateEntryNode(Standard.aag* self, Standard.aad._Node* _Ptr, ulong count) {
        // count is unused, and the node is released with delete whatever its value.
        delete((void*)_Ptr);
    }
    internal static unsafe void AssignEntryNodePointer(Standard.aah* self, Standard.aad._Node** _Ptr, Standard.aad._Node** _Val) {
        // A null destination slot is skipped without any error. Otherwise the eight-byte node
        // pointer is copied from *_Val, so _Val itself must not be null. The Aae and Aaf versions
        // below behave the same way.
        if (_Ptr != null) {
            *(long*)_Ptr = *(long*)_Val;
        }
    }
    internal static unsafe void DeallocateAaeNode(Standard.aai* self, Standard.aae._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void AssignAaeNodePointer(Standard.aaj* self, Standard.aae._Node** _Ptr, Standard.aae._Node** _Val) {
        if (_Ptr != null) {
            *(long*)_Ptr = *(long*)_Val;
        }
    }
    internal static unsafe void DeallocateAafNode(Standard.aak* self, Standard.aaf._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void AssignAafNodePointer(Standard.aal* self, Standard.aaf._Node** _Ptr, Standard.aaf._Node** _Val) {
        if (_Ptr != null) {
            *(long*)_Ptr = *(long*)_Val;
        }
    }
    /// <summary>
    /// Returns null for every type passed in, so any lookup made through this object finds nothing.
    /// The Aan and Aao variants below do the same.
    /// </summary>
    internal static unsafe void* NullTypeInfoLookup(boost.detail.aam* self, type_info* type) {
        return null;
    }
    internal static unsafe void* NullTypeInfoLookupAan(boost.detail.aan* self, type_info* type) {
        return null;
    }
    internal static unsafe void* NullTypeInfoLookupAao(boost.detail.aao* self, type_info* type) {
        return null;
    }
    internal static unsafe uint GetTempFileName(sbyte* lpPathName, sbyte* lpPrefixString, uint uUnique, sbyte* lpTempFileName) {
        // Forwards to the ANSI GetTempFileNameA, so every string is single-byte. The result passes
        // through unchanged: zero on failure, otherwise the unique number used in the name. When
        // uUnique is zero, the API also creates the empty file.
        return GetTempFileNameA(lpPathName, lpPrefixString, uUnique, lpTempFileName);
    }
    internal static unsafe long CurrentTimeSeconds(long* _Time) {
        // _time64 returns the current time as 64-bit seconds since the Unix epoch. When _Time is
        // not null, it also stores that value through _Time.
        return _time64(_Time);
    }
    internal static unsafe IDispatch* GetDispatchPointer(ATL.vs* self) {
        // Reads the stored interface pointer with no null check and no other call on it. Compare
        // AsDispatchPointer, which returns the slot's address instead.
        return (IDispatch*)(*(long*)self);
    }
    /// <summary>
    /// Clears the slot to zero without calling anything on the pointer it held, and returns self.
    /// </summary>
    internal static unsafe ATL.vp* ClearPointer(ATL.vp* self) {
        *(long*)self = 0L;
        return self;
    }
    internal static void ResetFindBWTargets() {
        CsUtility.TargetFinderProcessor.ResetIndex();
    }
    internal static unsafe void DestroyLocalUrlStorage(ImpMachineLocation* pConn) {
        PceUtils.DestroyDatabaseLocalUrlStorage(pConn);
    }
    internal static unsafe void TryCleanupUrls(ImpClientServerConnection* pDatabase) {
        PceUtils.TryToCleanupUrls(pDatabase);
    }
    internal static void ShutdownGlobalPceConnectionManager() {
        CsUtility.ConnectionManager.ShutdownGlobalManager();
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ClassIdsEqual(ImpClassId* self, ImpClassId* rOther) {
        bool result;
        ushort otherId = *(ushort*)rOther;
        int compared;
        // mev receives both ids read as unsigned 16-bit values. A zero result from mev gives false
        // and any other result gives true. The int in between only ever holds 0 or 1 before the
        // final comparison.
        if (mev(*(ushort*)self, otherId) == 0) {
            compared = 0;
        } else {
            compared = 1;
        }
        result = compared != 0;
        return result;
    }
    internal static unsafe CWnd* GetActiveCWnd() {
        // GetActiveWindow returns the active window attached to the calling thread's message
        // queue, or null. mir turns that raw handle into the CWnd pointer returned.
        return mir(GetActiveWindow());
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AppearancesDiffer(ImpAppearance* self, ImpAppearance* other) {
        // Negates msu, so the result is true exactly when msu returns false for the pair. The byte
        // round trip matches the one-byte bool marshaling declared on the return.
        return (byte)(!msu(self, other) ? 1 : 0) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GraphicalRepParamsDiffer(ImpGraphicalRepParams* self, ImpGraphicalRepParams* rOther) {
        // Same negation as AppearancesDiffer, applied to hxl's result for the two parameter sets.
        return (byte)(!hxl(self, rOther) ? 1 : 0) != 0;
    }
    internal static unsafe byte GetColorMapValue(CyColorMap* self) {
        // Returns only the first byte of the color map; any further bytes are not read.
        return *(byte*)self;
    }
    internal static unsafe void ReleasePkContainer(Standard.pk* self) {
        // Each Release...Container method here reinterprets self as another Standard container
        // type and passes it to one helper. The cast assumes both types share the same layout from
        // offset zero.
        imw((Standard.oq*)self);
    }
    internal static unsafe void ReleasePnContainer(Standard.pn* self) {
        inc((Standard.os*)self);
    }
    internal static unsafe void ReleaseEiContainer(Standard.ei* self) {
        inj((Standard.om*)self);
    }
    internal static unsafe void ReleasePoContainer(Standard.po* self) {
        inp((Standard.ot*)self);
    }
    internal static unsafe void ReleasePpContainer(Standard.pp* self) {
        inw((Standard.ou*)self);
    }
    internal static unsafe void ReleasePqContainer(Standard.pq* self) {
        ioc((Standard.ov*)self);
    }
    internal static unsafe void ReleasePrContainer(Standard.pr* self) {
        ioi((Standard.ow*)self);
    }
    internal static unsafe void ReleasePuContainer(Standard.pu* self) {
        ioo((Standard.ox*)self);
    }
    internal static unsafe void ReleasePwContainer(Standard.pw* self) {
        iou((Standard.oy*)self);
    }
    internal static unsafe void ReleasePxContainer(Standard.px* self) {
        ipa((Standard.oz*)self);
    }
    internal static unsafe void ReleasePyContainer(Standard.py* self) {
        ipg((Standard.pa*)self);
    }
    internal static unsafe void ReleasePzContainer(Standard.pz* self) {
        ipk((Standard.pb*)self);
    }
    internal static unsafe void ReleaseQaContainer(Standard.qa* self) {
        ipq((Standard.pd*)self);
    }
    internal static unsafe void ReleaseQbContainer(Standard.qb* self) {
        ipx((Standard.pe*)self);
    }
    /// <summary>
    /// Like InitClassIdTo202: only the first two bytes are overwritten with the constant, and self
    /// is returned.
    /// </summary>
    internal static unsafe ImpClassId* SetClassId58(ImpClassId* self) {
        *(short*)self = 58;
        return self;
    }
    internal static unsafe ImpClassId* SetClassId306(ImpClassId* self) {
        *(short*)self = 306;
        return self;
    }
    internal static unsafe ImpClassId* SetClassId303(ImpClassId* self) {
        *(short*)self = 303;
        return self;
    }
    internal static unsafe ImpClassId* SetClassId14(ImpClassId* self) {
        *(short*)self = 14;
        return self;
    }
    internal static unsafe ImpClassId* SetClassId93(ImpClassId* self) {
        *(short*)self = 93;
        return self;
    }
    internal static unsafe ImpClassId* SetClassId79(ImpClassId* self) {
        *(short*)self = 79;
        return self;
    }
    internal static unsafe ImpClassId* SetClassId91(ImpClassId* self) {
        *(short*)self = 91;
        return self;
    }
    internal static unsafe ImpClassId* SetClassId61(ImpClassId* self) {
        *(short*)self = 61;
        return self;
    }
    internal static unsafe void ReleaseLodQuerySequencer(CyPointLodQuerySequencer* self) {
        // self is viewed as an ImpRefCountableLocking and passed to lye. This relies on that base
        // sitting at offset zero of the sequencer.
        lye((ImpRefCountableLocking*)self);
    }
    internal static unsafe void DisposeSequence(Standard.aaz* self) {
        iqn((Standard.aay*)self);
    }
    internal static unsafe void DisposeUvContainer(Standard.uv* self) {
        irb((Standard.ur*)self);
    }
    internal static unsafe void ReleasePointViews(CyPointViewMgr* self) {
        // The next two methods pass self straight to mvf and mvg with no checks. The order of
        // these calls is left to the caller.
        mvf(self);
    }
    internal static unsafe void CommitPointViews(CyPointViewMgr* self) {
        mvg(self);
    }
    internal static unsafe int GetPointSetIndex(CyPointViewMgr* self, int pointSetId) {
        // pointSetId is passed through, and ifc's int result is returned unchanged.
        return ifc(self, pointSetId);
    }
    internal static unsafe void DisposeAbaContainer(Standard.aba* self) {
        irm((Standard.aax*)self);
    }
    internal static unsafe void RemovePointSet(CyPointViewMgr* self, int pointSetId) {
        // Passes true as the fixed third argument to ihd. RemovePointSets below does the same for
        // a whole id list through ihg.
        ihd(self, pointSetId, true);
    }
    internal static unsafe void RemovePointSets(CyPointViewMgr* self, Standard.ej* rPointSetIds) {
        ihg(self, rPointSetIds, true);
    }
    internal static unsafe ImpRefCountable* GetRefCountable(qi* self) {
        // Raw read of the first eight bytes as the object pointer. There is no null check, and no
        // call is made on the object.
        return (ImpRefCountable*)(*(long*)self);
    }
    internal static unsafe void DisposeQlContainer(Standard.ql* self) {
        imq(self);
    }
    internal static unsafe CyPointVisualData* GetPointVisualData(qm* self) {
        return (CyPointVisualData*)(*(long*)self);
    }
    internal static unsafe CyPointQuery* GetPointQuery(fy* self) {
        return (CyPointQuery*)(*(long*)self);
    }
    internal static unsafe void DisposeMzContainer(Standard.NativeRecord23* self) {
        ipz(self);
    }
    internal static unsafe ImpTriMeshData* GetTriMeshData(abd* self) {
        return (ImpTriMeshData*)(*(long*)self);
    }
    internal static unsafe Standard.fh* GetDeSentinelAddress(Standard.de.iterator* self) {
        // Adds 24 to the stored pointer value, the same way GetSubobjectAt16 adds 16. A stored
        // 4096 gives 4120, and an empty iterator gives 24, not null.
        return (Standard.fh*)(*(long*)self + 24L);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PjConstIteratorsDiffer(Standard.pj.const_iterator* self, Standard.pj.const_iterator* _Right) {
        // True when the eight-byte node values at offset zero differ. The double byte negation
        // reduces to a plain inequality test.
        return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }
    internal static unsafe Standard.ow.const_iterator* IncrementOwConstIterator(Standard.ow.const_iterator* self) {
        // iqi moves the iterator in place, and self is returned so the call can be used like a
        // prefix increment result. The other Increment, Advance and Decrement methods below work
        // the same way with their own helpers.
        iqi(self);
        return self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PdConstIteratorsEqual(Standard.pd.const_iterator* self, Standard.pd.const_iterator* _Right) {
        // Equality looks only at the first eight bytes, the node pointer. Iterators are equal
        // exactly when they refer to the same node address.
        return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }
    internal static unsafe Standard.pb.const_iterator* IncrementPbConstIterator(Standard.pb.const_iterator* self) {
        iqp(self);
        return self;
    }
    internal static unsafe void FreeAbjHandle(abj* self) {
        // A zero field is skipped. A nonzero one goes to mqm, but the field is left as it was
        // afterwards, unlike FreeBstr. The Abk and Abm versions below do the same.
        ulong handle = (ulong)(*(long*)self);
        if (handle != 0ul) {
            mqm(handle);
        }
    }
    internal static unsafe void FreeAbkHandle(abk* self) {
        ulong handle = (ulong)(*(long*)self);
        if (handle != 0ul) {
            mqm(handle);
        }
    }
    internal static unsafe Standard.ov.const_iterator* IncrementOvConstIterator(Standard.ov.const_iterator* self) {
        iri(self);
        return self;
    }
    internal static unsafe void FreeAbmHandle(abm* self) {
        ulong handle = (ulong)(*(long*)self);
        if (handle != 0ul) {
            mqm(handle);
        }
    }
    internal static unsafe void DisposeTnContainer(Standard.tn* self) {
        iyg((Standard.pj*)self);
    }
    internal static unsafe void ReleaseDbComponentRef(Standard.ts* self) {
        lyc((ImpDbComponentRef*)self);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PointSetPointerLess(Standard.pi* self, csPointSet** _Left, csPointSet** _Right) {
        // Compares the two stored pointer values as unsigned 64-bit integers, so the order follows
        // memory addresses. For example, 8192 against 4096 gives false and 4096 against 8192 gives
        // true. Equal pointers give false, so this is a strict less-than comparison.
        return (byte)((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right) ? 1 : 0) != 0;
    }
    internal static unsafe Standard.oq.const_iterator* IncrementOqConstIterator(Standard.oq.const_iterator* self) {
        ixx(self);
        return self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool OqConstIteratorsEqual(Standard.oq.const_iterator* self, Standard.oq.const_iterator* _Right) {
        return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }
    internal static unsafe Standard.rg._Node* GetOqIteratorNode(Standard.oq.const_iterator* self) {
        // Returns the node pointer held at offset zero of the iterator, unchecked. The
        // Get...IteratorNode readers below all do the same.
        return (Standard.rg._Node*)(*(long*)self);
    }
    internal static unsafe Standard.pj.const_iterator* IncrementPjConstIterator(Standard.pj.const_iterator* self) {
        iyj(self);
        return self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PjConstIteratorsEqual(Standard.pj.const_iterator* self, Standard.pj.const_iterator* _Right) {
        return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }
    internal static unsafe Standard.tq._Node* GetPjIteratorNode(Standard.pj.const_iterator* self) {
        return (Standard.tq._Node*)(*(long*)self);
    }
    internal static unsafe Standard.rl._Node* GetOwIteratorNode(Standard.ow.const_iterator* self) {
        return (Standard.rl._Node*)(*(long*)self);
    }
    internal static unsafe Standard.ri._Node* GetOtIteratorNode(Standard.ot.const_iterator* self) {
        return (Standard.ri._Node*)(*(long*)self);
    }
    internal static unsafe Standard.pd.const_iterator* IncrementPdConstIterator(Standard.pd.const_iterator* self) {
        iyo(self);
        return self;
    }
    internal static unsafe Standard.rr._Node* GetPdIteratorNode(Standard.pd.const_iterator* self) {
        return (Standard.rr._Node*)(*(long*)self);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PbConstIteratorsEqual(Standard.pb.const_iterator* self, Standard.pb.const_iterator* _Right) {
        return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }
    internal static unsafe Standard.rq._Node* GetPbIteratorNode(Standard.pb.const_iterator* self) {
        return (Standard.rq._Node*)(*(long*)self);
    }
    internal static unsafe Standard.rh._Node* GetOsIteratorNode(Standard.os.const_iterator* self) {
        return (Standard.rh._Node*)(*(long*)self);
    }
    internal static unsafe Standard.oy.const_iterator* IncrementOyConstIterator(Standard.oy.const_iterator* self) {
        iyy(self);
        return self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool OyConstIteratorsEqual(Standard.oy.const_iterator* self, Standard.oy.const_iterator* _Right) {
        return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }
    internal static unsafe Standard.rn._Node* GetOyIteratorNode(Standard.oy.const_iterator* self) {
        return (Standard.rn._Node*)(*(long*)self);
    }
    internal static unsafe Standard.vd._Node** AsVdNodePointer(Standard.vd._Node* _Pnode) {
        // Only the static type changes here: the node's address is returned as is, and nothing is
        // read or written. The other As... methods below are the same kind of reinterpretation.
        return (Standard.vd._Node**)_Pnode;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PaConstIteratorsEqual(Standard.pa.const_iterator* self, Standard.pa.const_iterator* _Right) {
        return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }
    internal static unsafe Standard.rp._Node* GetPaIteratorNode(Standard.pa.const_iterator* self) {
        return (Standard.rp._Node*)(*(long*)self);
    }
    internal static unsafe Standard.re._Node* GetOmIteratorNode(Standard.om.const_iterator* self) {
        return (Standard.re._Node*)(*(long*)self);
    }
    internal static unsafe Standard.rj._Node* GetOuIteratorNode(Standard.ou.const_iterator* self) {
        return (Standard.rj._Node*)(*(long*)self);
    }
    internal static unsafe Standard.rm._Node* GetOxIteratorNode(Standard.ox.const_iterator* self) {
        return (Standard.rm._Node*)(*(long*)self);
    }
    internal static unsafe Standard.rk._Node* GetOvIteratorNode(Standard.ov.const_iterator* self) {
        return (Standard.rk._Node*)(*(long*)self);
    }
    internal static unsafe Standard.ro._Node* GetOzIteratorNode(Standard.oz.const_iterator* self) {
        return (Standard.ro._Node*)(*(long*)self);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PeConstIteratorsEqual(Standard.pe.const_iterator* self, Standard.pe.const_iterator* _Right) {
        return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }
    internal static unsafe Standard.rs._Node* GetPeIteratorNode(Standard.pe.const_iterator* self) {
        return (Standard.rs._Node*)(*(long*)self);
    }
    internal static unsafe Standard.abp._Node* GetAaxIteratorNode(Standard.aax.const_iterator* self) {
        return (Standard.abp._Node*)(*(long*)self);
    }
    internal static unsafe ImpDbObjRef* AsImpDbObjRef(Standard.gs* _Val) {
        return (ImpDbObjRef*)_Val;
    }
    internal static unsafe int* AsIntPointer(Standard.fh* _Val) {
        return (int*)_Val;
    }
    internal static unsafe void DeallocatePointRenderData(Standard.qw* self, CyPointRenderData* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.rg._Node** AsRgNodePointer(Standard.rg._Node* _Pnode) {
        return (Standard.rg._Node**)_Pnode;
    }
    internal static unsafe ImpDbObjRef* AsImpDbObjRefTb(Standard.tb* _Val) {
        return (ImpDbObjRef*)_Val;
    }
    internal static unsafe void DeallocateRgNode(Standard.sg* self, Standard.rg._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void DestroyRgNode(Standard.sg* self, Standard.rg._Node* _Ptr) {
        // Passes the node to jho and does not call delete itself. Freeing the memory is what
        // DeallocateRgNode does.
        jho(_Ptr);
    }
    internal static unsafe Standard.rh._Node** AsRhNodePointer(Standard.rh._Node* _Pnode) {
        return (Standard.rh._Node**)_Pnode;
    }
    internal static unsafe csPointSet** AsCsPointSetPointer(Standard.abt* _Val) {
        return (csPointSet**)_Val;
    }
    internal static unsafe void DeallocateRhNode(Standard.sh* self, Standard.rh._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.re._Node** AsReNodePointer(Standard.re._Node* _Pnode) {
        return (Standard.re._Node**)_Pnode;
    }
    internal static unsafe int* AsIntPointerSy(Standard.sy* _Val) {
        return (int*)_Val;
    }
    internal static unsafe void DeallocateReNode(Standard.sc* self, Standard.re._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.ri._Node** AsRiNodePointer(Standard.ri._Node* _Pnode) {
        return (Standard.ri._Node**)_Pnode;
    }
    internal static unsafe int* AsIntPointerTc(Standard.tc* _Val) {
        return (int*)_Val;
    }
    internal static unsafe void DeallocateRiNode(Standard.si* self, Standard.ri._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.rj._Node** AsRjNodePointer(Standard.rj._Node* _Pnode) {
        return (Standard.rj._Node**)_Pnode;
    }
    internal static unsafe int* AsIntPointerAbx(Standard.abx* _Val) {
        return (int*)_Val;
    }
    internal static unsafe void DeallocateRjNode(Standard.sj* self, Standard.rj._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.rk._Node** AsRkNodePointer(Standard.rk._Node* _Pnode) {
        return (Standard.rk._Node**)_Pnode;
    }
    internal static unsafe int* AsIntPointerTd(Standard.td* _Val) {
        return (int*)_Val;
    }
    internal static unsafe void DeallocateRkNode(Standard.sk* self, Standard.rk._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.rl._Node** AsRlNodePointer(Standard.rl._Node* _Pnode) {
        return (Standard.rl._Node**)_Pnode;
    }
    internal static unsafe int* AsIntPointerAbg(Standard.abg* _Val) {
        return (int*)_Val;
    }
    internal static unsafe void DeallocateRlNode(Standard.sl* self, Standard.rl._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.rm._Node** AsRmNodePointer(Standard.rm._Node* _Pnode) {
        return (Standard.rm._Node**)_Pnode;
    }
    internal static unsafe int* AsIntPointerTe(Standard.te* _Val) {
        return (int*)_Val;
    }
    internal static unsafe void DeallocateRmNode(Standard.sm* self, Standard.rm._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void DestroyRmNode(Standard.sm* self, Standard.rm._Node* _Ptr) {
        // Same split as DestroyRgNode: jhp handles the node, and DeallocateRmNode frees the
        // memory.
        jhp(_Ptr);
    }
    internal static unsafe Standard.rn._Node** AsRnNodePointer(Standard.rn._Node* _Pnode) {
        return (Standard.rn._Node**)_Pnode;
    }
    internal static unsafe ImpDbObjRef* AsImpDbObjRefTf(Standard.tf* _Val) {
        return (ImpDbObjRef*)_Val;
    }
    internal static unsafe void DeallocateRnNode(Standard.sn* self, Standard.rn._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.ro._Node** AsRoNodePointer(Standard.ro._Node* _Pnode) {
        return (Standard.ro._Node**)_Pnode;
    }
    internal static unsafe int* AsIntPointerTg(Standard.tg* _Val) {
        return (int*)_Val;
    }
    internal static unsafe void DeallocateRoNode(Standard.so* self, Standard.ro._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.rp._Node** AsRpNodePointer(Standard.rp._Node* _Pnode) {
        return (Standard.rp._Node**)_Pnode;
    }
    internal static unsafe ImpDbObjRef* AsImpDbObjRefTh(Standard.th* _Val) {
        return (ImpDbObjRef*)_Val;
    }
    internal static unsafe void DeallocateRpNode(Standard.sp* self, Standard.rp._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.rq._Node** AsRqNodePointer(Standard.rq._Node* _Pnode) {
        return (Standard.rq._Node**)_Pnode;
    }
    internal static unsafe ImpDbObjRef* AsImpDbObjRefTi(Standard.ti* _Val) {
        return (ImpDbObjRef*)_Val;
    }
    internal static unsafe void DeallocateRqNode(Standard.sq* self, Standard.rq._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.rr._Node** AsRrNodePointer(Standard.rr._Node* _Pnode) {
        return (Standard.rr._Node**)_Pnode;
    }
    internal static unsafe ImpDbObjRef* AsImpDbObjRefTj(Standard.tj* _Val) {
        return (ImpDbObjRef*)_Val;
    }
    internal static unsafe void DeallocateRrNode(Standard.sr* self, Standard.rr._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.rs._Node** AsRsNodePointer(Standard.rs._Node* _Pnode) {
        return (Standard.rs._Node**)_Pnode;
    }
    internal static unsafe ImpDbObjRef* AsImpDbObjRefTk(Standard.tk* _Val) {
        return (ImpDbObjRef*)_Val;
    }
    internal static unsafe void DeallocateRsNode(Standard.ss* self, Standard.rs._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.de.const_iterator* IncrementDeConstIterator(Standard.de.const_iterator* self) {
        jdh(self);
        return self;
    }
    internal static unsafe Standard.oq.const_iterator* AdvanceOqConstIterator(Standard.oq.const_iterator* self) {
        jdi(self);
        return self;
    }
    internal static unsafe Standard.tq._Node** AsTqNodePointer(Standard.tq._Node* _Pnode) {
        return (Standard.tq._Node**)_Pnode;
    }
    internal static unsafe ImpDbObjRef* AsImpDbObjRefTs(Standard.ts* _Val) {
        return (ImpDbObjRef*)_Val;
    }
    internal static unsafe Standard.pj.const_iterator* AdvancePjConstIterator(Standard.pj.const_iterator* self) {
        jdv(self);
        return self;
    }
    internal static unsafe Standard.ow.const_iterator* AdvanceOwConstIterator(Standard.ow.const_iterator* self) {
        jdw(self);
        return self;
    }
    internal static unsafe Standard.ot.const_iterator* AdvanceOtConstIterator(Standard.ot.const_iterator* self) {
        jdy(self);
        return self;
    }
    internal static unsafe Standard.ot.const_iterator* DecrementOtConstIterator(Standard.ot.const_iterator* self) {
        // Decrement counterpart to AdvanceOtConstIterator. jdx moves the iterator back in place,
        // and self is returned.
        jdx(self);
        return self;
    }
    internal static unsafe Standard.pd.const_iterator* AdvancePdConstIterator(Standard.pd.const_iterator* self) {
        jdz(self);
        return self;
    }
    internal static unsafe Standard.abo._Node** AsAboNodePointer(Standard.abo._Node* _Pnode) {
        return (Standard.abo._Node**)_Pnode;
    }
    internal static unsafe void DeallocateAboNode(Standard.acw* self, Standard.abo._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.pb.const_iterator* AdvancePbConstIterator(Standard.pb.const_iterator* self) {
        jea(self);
        return self;
    }
    internal static unsafe Standard.os.const_iterator* AdvanceOsConstIterator(Standard.os.const_iterator* self) {
        jec(self);
        return self;
    }
    internal static unsafe Standard.os.const_iterator* DecrementOsConstIterator(Standard.os.const_iterator* self) {
        jeb(self);
        return self;
    }
    internal static unsafe Standard.oy.const_iterator* AdvanceOyConstIterator(Standard.oy.const_iterator* self) {
        jed(self);
        return self;
    }
    internal static unsafe void DeallocateVdNode(Standard.vk* self, Standard.vd._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.pa.const_iterator* AdvancePaConstIterator(Standard.pa.const_iterator* self) {
        jeh(self);
        return self;
    }
    internal static unsafe Standard.pa.const_iterator* DecrementPaConstIterator(Standard.pa.const_iterator* self) {
        jeg(self);
        return self;
    }
    internal static unsafe Standard.om.const_iterator* AdvanceOmConstIterator(Standard.om.const_iterator* self) {
        jej(self);
        return self;
    }
    internal static unsafe Standard.om.const_iterator* DecrementOmConstIterator(Standard.om.const_iterator* self) {
        jei(self);
        return self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool OmConstIteratorsDiffer(Standard.om.const_iterator* self, Standard.om.const_iterator* _Right) {
        // Same double negation as PjConstIteratorsDiffer: true when the stored node pointers
        // differ.
        return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }
    internal static unsafe Standard.cx.const_iterator* AdvanceCxConstIterator(Standard.cx.const_iterator* self) {
        jek(self);
        return self;
    }
    internal static unsafe Standard.ou.const_iterator* AdvanceOuConstIterator(Standard.ou.const_iterator* self) {
        jem(self);
        return self;
    }
    internal static unsafe Standard.ou.const_iterator* DecrementOuConstIterator(Standard.ou.const_iterator* self) {
        jel(self);
        return self;
    }
    internal static unsafe Standard.ox.const_iterator* AdvanceOxConstIterator(Standard.ox.const_iterator* self) {
        jeo(self);
        return self;
    }
    internal static unsafe Standard.ox.const_iterator* DecrementOxConstIterator(Standard.ox.const_iterator* self) {
        jen(self);
        return self;
    }
    internal static unsafe Standard.ov.const_iterator* AdvanceOvConstIterator(Standard.ov.const_iterator* self) {
        jep(self);
        return self;
    }
    internal static unsafe Standard.abp._Node** AsAbpNodePointer(Standard.abp._Node* _Pnode) {
        return (Standard.abp._Node**)_Pnode;
    }
    internal static unsafe int* AsIntPointerAcf(Standard.acf* _Val) {
        return (int*)_Val;
    }
    internal static unsafe void DeallocateAbpNode(Standard.acy* self, Standard.abp._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.oz.const_iterator* AdvanceOzConstIterator(Standard.oz.const_iterator* self) {
        jex(self);
        return self;
    }
    internal static unsafe Standard.oz.const_iterator* DecrementOzConstIterator(Standard.oz.const_iterator* self) {
        jew(self);
        return self;
    }
    internal static unsafe Standard.pe.const_iterator* AdvancePeConstIterator(Standard.pe.const_iterator* self) {
        jez(self);
        return self;
    }
    internal static unsafe Standard.pe.const_iterator* DecrementPeConstIterator(Standard.pe.const_iterator* self) {
        jey(self);
        return self;
    }
    internal static unsafe Standard.aax.const_iterator* AdvanceAaxConstIterator(Standard.aax.const_iterator* self) {
        jfb(self);
        return self;
    }
    internal static unsafe Standard.aax.const_iterator* DecrementAaxConstIterator(Standard.aax.const_iterator* self) {
        jfa(self);
        return self;
    }
    internal static unsafe void DeallocateTqNode(Standard.tr* self, Standard.tq._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    internal static unsafe Standard.aay.const_iterator* AdvanceAayConstIterator(Standard.aay.const_iterator* self) {
        jgp(self);
        return self;
    }
    internal static unsafe Standard.abo._Node* GetAayIteratorNode(Standard.aay.const_iterator* self) {
        return (Standard.abo._Node*)(*(long*)self);
    }
    internal static unsafe abm* AssignCutPlaneMgr(abm* self, abk* source) {
        // Reads the manager pointer held by source. A non-null manager is passed to mql before it
        // is stored, so both holders end up naming the same manager. A null source stores zero and
        // skips mql. The value previously in self is overwritten with no call made on it.
        ImpCutPlaneMsmMgr* manager = (ImpCutPlaneMsmMgr*)(*(long*)source);
        if (manager != null) {
            mql((ImpMsmMgr*)manager);
        }
        *(long*)self = (long)manager;
        return self;
    }
    internal static unsafe ImpDbObjRef* UninitializedCopyDbObjRefs(Standard.lb* self, Standard.lt _First, Standard.lt _Last, ImpDbObjRef* _Ptr) {
        Standard.lt last = _Last;
        // Same forwarding as UninitializedCopyFloats: _Last is copied to a local, and self is
        // recast to the Standard.ih that jil takes.
        return jil(_First, last, _Ptr, (Standard.ih*)self);
    }
    internal static unsafe ImpDbObj** UninitializedCopyDbObjPointers(Standard.la* self, Standard.aav _First, Standard.aav _Last, ImpDbObj** _Ptr) {
        Standard.aav last = _Last;
        // Pointer-array version of the same pattern. jim receives self as a Standard.nh, and its
        // return value is passed back unchanged.
        return jim(_First, last, _Ptr, (Standard.nh*)self);
    }
    /// <summary>
    /// Same construct-or-undo pattern as ConstructPoint, with mag doing the copy from *_Val.
    /// </summary>
    internal static unsafe void ConstructPointRenderData(Standard.qw* self, CyPointRenderData* _Ptr, CyPointRenderData* _Val) {
        CyPointRenderData* target;
        void* storage = (void*)_Ptr;
        target = _Ptr;
        bool constructed = false;
        // If mag throws, constructed is still false, and the finally block calls the two-argument
        // delete on the original address. A null _Ptr skips mag and counts as success.
        try {
            if (_Ptr != null) {
                mag(_Ptr, _Val);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, storage);
            }
        }
    }
    internal static unsafe Standard.cx.iterator* NormalizeCxIterator(Standard.cx.iterator* self) {
        // fte runs on the same iterator viewed as a const_iterator. The method still returns self
        // with its mutable iterator type.
        fte((Standard.cx.const_iterator*)self);
        return self;
    }
    internal static unsafe CyPsSetPtr* UninitializedCopyPsSets(Standard.fx* self, Standard.dl _First, Standard.dl _Last, CyPsSetPtr* _Ptr) {
        // Unlike the other copy helpers, _Last goes to jik directly without a local copy. self is
        // recast to Standard.hc.
        return jik(_First, _Last, _Ptr, (Standard.hc*)self);
    }
    internal static unsafe void DisposeFrustumRecord(FrustumRecord* self) {
        // self is viewed as an ImpFrustum3d and passed to fdw. This relies on the frustum sitting
        // at offset zero of the record.
        fdw((ImpFrustum3d*)self);
    }
    /// <summary>
    /// Empty body: dx and dy are ignored and self is not touched.
    /// </summary>
    internal static unsafe void EmptyLodNodeStep(CyPointLodNodePceBase* self, double dx, double dy) {
    }
    /// <summary>
    /// Also empty: neither the bounding box nor the filter is read, so passing null for either has
    /// no effect here.
    /// </summary>
    internal static unsafe void EmptyLodNodeFilter(CyPointLodNodePceBase* self, ImpBbox3d* pBbox, CySpatialFilter* pFilter) {
    }
    internal static unsafe void DisposeAdkContainer(Standard.adk* self) {
        // Reinterprets self as a Standard.ade and passes it to jkb. The container types are
        // assumed to share layout from offset zero.
        jkb((Standard.ade*)self);
    }
}
