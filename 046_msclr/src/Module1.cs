partial class Module1 {
    unsafe internal static CyPsExprPtr* AssignPsExprZero(CyPsExprPtr* b, CyPsExprPtr* c) {
        *(long*)b = default;
        fgd((ex*)b, *(long*)c);
        return b;
    }
    /// <summary>
    /// Reinterprets the Standard.dt pointer as a Standard.dd pointer and passes it to fjg. The cast
    /// changes only the pointer's type, so fjg works on the same memory.
    /// </summary>
    unsafe internal static void ReleaseStdDt(Standard.dt* pthis) {
        fjg((Standard.dd*)pthis);
    }
    /// <summary>
    /// Writes zero into the 8-byte slot at b before passing it to fgh with the raw 64-bit value
    /// read from c. fgh therefore starts from a zeroed destination instead of leftover bytes.
    /// Returns b so calls can be chained.
    /// </summary>
    unsafe internal static CyPsSetPtr* AssignPsSetZero(CyPsSetPtr* b, CyPsSetPtr* c) {
        *(long*)b = default;
        fgh((fe*)b, *(long*)c);
        return b;
    }
    /// <summary>
    /// Unlike AssignPsSetZero, this does not clear b first. fgh receives the destination's current
    /// contents together with the 64-bit value read from c.
    /// </summary>
    unsafe internal static CyPsSetPtr* AssignPsSet(CyPsSetPtr* b, CyPsSetPtr* c) {
        fgh((fe*)b, *(long*)c);
        return b;
    }
    /// <summary>
    /// Reinterprets the du pointer as a Standard.de pointer and hands it to fka. No other work is
    /// done.
    /// </summary>
    unsafe internal static void ReleaseStdDu(Standard.du* pthis) {
        fka((Standard.de*)pthis);
    }
    unsafe internal static void NoOpRgbData(ImpRgbData* pthis) {
    }
    /// <summary>
    /// Forwards the manager, the set ids, the data mask and the callback to ezr. It fills ezr's
    /// remaining three arguments with the fixed values 0L, false and 0.
    /// </summary>
    unsafe internal static void SetPointCallback(CyPointSetMgr* pthis, Standard.ej* setIds, int dataMask, IPcePointCallback* callback) {
        ezr(pthis, setIds, dataMask, callback, 0L, false, 0);
    }
    unsafe internal static void ReleaseStdEj(Standard.ej* pthis) {
        fjv((Standard.ap*)pthis);
    }
    /// <summary>
    /// Each FreeDArray* wrapper in this file casts its typed array to ImpDArrayStorage and calls
    /// lwn. Every element type takes this same release path.
    /// </summary>
    unsafe internal static void FreeDArrayFlt(ImpDArrayFlt* pthis) {
        lwn((ImpDArrayStorage*)pthis);
    }
    unsafe internal static void FreeDArrayChar(ImpDArrayChar* pthis) {
        lwn((ImpDArrayStorage*)pthis);
    }
    unsafe internal static void FreeDArrayInt(ImpDArrayInt* pthis) {
        lwn((ImpDArrayStorage*)pthis);
    }
    unsafe internal static void FreeDArrayPnt3Flt(ImpDArrayPnt3Flt* pthis) {
        lwn((ImpDArrayStorage*)pthis);
    }
    unsafe internal static void FreeDArrayVec3Flt(ImpDArrayVec3Flt* pthis) {
        lwn((ImpDArrayStorage*)pthis);
    }
    unsafe internal static void FreeDArrayPnt2Dbl(ImpDArrayPnt2Dbl* pthis) {
        lwn((ImpDArrayStorage*)pthis);
    }
    /// <summary>
    /// Views the start of the target info as a Pnt3Dbl and passes that view to lyt.
    /// ReleaseTargetInfo further down does the same.
    /// </summary>
    unsafe internal static void ResetTargetInfo(CySMTargetInfo* pthis) {
        lyt((Pnt3Dbl*)pthis);
    }
    unsafe internal static void ReleaseStdEl(Standard.el* pthis) {
        fkq((Standard.cs*)pthis);
    }
    unsafe internal static void ReleaseStdEm(Standard.em* pthis) {
        fkv((Standard.ct*)pthis);
    }
    unsafe internal static void ReleaseStdEn(Standard.en* pthis) {
        fkx((Standard.dk*)pthis);
    }
    /// <summary>
    /// Each SetClassIdTo* method writes its fixed 16-bit constant into the first two bytes of the
    /// ImpClassId. It returns the same pointer, so a call can be used inline.
    /// </summary>
    unsafe internal static ImpClassId* SetClassIdTo300(ImpClassId* b) {
        *(short*)b = 300;
        return b;
    }
    unsafe internal static ImpClassId* SetClassIdTo299(ImpClassId* b) {
        *(short*)b = 299;
        return b;
    }
    unsafe internal static ImpClassId* SetClassIdTo19(ImpClassId* b) {
        *(short*)b = 19;
        return b;
    }
    unsafe internal static ImpClassId* SetClassIdTo344(ImpClassId* b) {
        *(short*)b = 344;
        return b;
    }
    /// <summary>
    /// Only writes zero into the 8-byte slot and calls nothing else. Whatever address the slot held
    /// is overwritten directly.
    /// </summary>
    unsafe internal static CyGeomBoundPtr* ResetGeomBound(CyGeomBoundPtr* b) {
        *(long*)b = default;
        return b;
    }
    /// <summary>
    /// This is the same as AssignPsExprZero without the clearing step. fgd sees the current
    /// contents of b and the 64-bit value read from c.
    /// </summary>
    unsafe internal static CyPsExprPtr* CopyPsExpr(CyPsExprPtr* b, CyPsExprPtr* c) {
        fgd((ex*)b, *(long*)c);
        return b;
    }
    /// <summary>
    /// Passes the destination, viewed as fn, and the raw 64-bit word read from c to fhv, then
    /// returns the destination.
    /// </summary>
    unsafe internal static CyGeomBoundPtr* CopyGeomBound(CyGeomBoundPtr* b, CyGeomBoundPtr* c) {
        fhv((fn*)b, *(long*)c);
        return b;
    }
    unsafe internal static void FreeDArrayShort(ImpDArrayShort* pthis) {
        lwn((ImpDArrayStorage*)pthis);
    }
    unsafe internal static void FreeDArrayDbl(ImpDArrayDbl* pthis) {
        lwn((ImpDArrayStorage*)pthis);
    }
    unsafe internal static double GetTimerValue() {
        if (ext == null) {
            ImpTimer* t;
            ImpTimer* memory = (ImpTimer*)@new(24UL);
            bool constructed = false;
            try {
                if (memory != null) {
                    // ltg runs on the freshly allocated block. If it throws, constructed stays
                    // false.
                    t = ltg(memory);
                    constructed = true;
                }
                else {
                    t = null;
                    constructed = true;
                }
            }
            finally {
                // This cleanup is reached only when ltg throws. The raw block goes back to delete
                // and the exception keeps propagating, so ext is never set to a half-built timer.
                if (!constructed) {
                    delete(memory);
                }
            }
            // ext is assigned only after construction has finished. An exception thrown above
            // leaves ext null for the next attempt.
            ext = t;
            // ltf runs once, right after creation and before the first lte read. Later calls skip
            // straight to lte.
            ltf(t);
        }
        // Every call, including the first, reads the timer through lte with 0L as its second
        // argument.
        return lte(ext, 0L);
    }
    unsafe internal static void ReleaseStdEt(Standard.et* pthis) {
        fli((Standard.cx*)pthis);
    }
    /// <summary>
    /// Treats both ej values as Standard.ap and lets fgl copy other into pthis. It returns pthis so
    /// the result can be chained like an assignment.
    /// </summary>
    unsafe internal static Standard.ej* AssignStdEj(Standard.ej* pthis, Standard.ej* other) {
        fgl((Standard.ap*)pthis, (Standard.ap*)other);
        return pthis;
    }
    unsafe internal static void ReleaseStdEu(Standard.eu* pthis) {
        flz((Standard.dn*)pthis);
    }
    /// <summary>
    /// Builds a managed string from the null-terminated sbyte buffer, decoded with the system's
    /// default ANSI code page. A null pointer yields an empty string. The filter setting pointer
    /// and the int result pass straight through ZfsFilterReader.Read.
    /// </summary>
    unsafe internal static int ZfsFilterRead(sbyte* xmlData, ZfsFilterSetting* f) {
        return ZfsFilterReader.Read(new string(xmlData), f);
    }
    /// <summary>
    /// ExceptionObject is typed as object. The cast throws InvalidCastException if something other
    /// than an Exception was thrown. ToString shows the exception type, message, inner exceptions
    /// and stack trace in a blocking message box.
    /// </summary>
    internal static void OnUnhandledException(object sender, System.UnhandledExceptionEventArgs args) {
        System.Windows.Forms.MessageBox.Show(((System.Exception)args.ExceptionObject).ToString(), "Initialization Failure");
    }
    /// <summary>
    /// Handles the thread-exception path, which already supplies a typed Exception. The text and
    /// the "Initialization Failure" title match OnUnhandledException.
    /// </summary>
    internal static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs args) {
        System.Windows.Forms.MessageBox.Show(args.Exception.ToString(), "Initialization Failure");
    }
    /// <summary>
    /// Runs three blocking full (generation 2) collections back to back. GCCollectionMode.Default
    /// behaves as Forced, so each call collects instead of leaving the decision to the runtime.
    /// </summary>
    internal static void CycloneForceGC() {
        System.GC.Collect(2, System.GCCollectionMode.Default);
        System.GC.Collect(2, System.GCCollectionMode.Default);
        System.GC.Collect(2, System.GCCollectionMode.Default);
    }
    /// <summary>
    /// The single object parameter fits callback delegates such as WaitCallback. The value passed
    /// in is never read.
    /// </summary>
    internal static void InitializePropertyPolicy(object state) {
        CsUtility.CyclonePropertyPolicy.Initialize();
    }
    internal static void VerifyConnectionManager() {
    }
    /// <summary>
    /// The result is "Base_" followed by a new GUID in its default hyphenated 36-character form.
    /// That makes 41 characters in all, for example "Base_" plus
    /// "0f8fad5b-d9cb-469f-a165-70867728950e". A fresh value comes back on each call.
    /// </summary>
    internal static string GetUniqueFileName(string dbPath, string extension) {
        System.Guid guid = System.Guid.NewGuid();
        string str = guid.ToString();
        return "Base_" + str;
    }
    /// <summary>
    /// Converts the native file name to an absolute URL and back to an absolute path, so relative
    /// or URL-style input ends up as one local path. It then takes that path's directory and
    /// compares it with the database's storage directory.
    /// </summary>
    unsafe internal static bool IsInLocalDirectory(sbyte* fileName, ImpClientServerConnection* pDestDb) {
        SelviZa.ApiFramework.Core.Identifier absoluteUrl = (SelviZa.ApiFramework.Core.Identifier)SelviZa.PrivateUtilities.UrlFileName.FileNameToAbsoluteUrl(new string(fileName));
        string absoluteFileName = SelviZa.PrivateUtilities.UrlFileName.LocalFileUrlToAbsoluteFileName(absoluteUrl.EscapedForm);
        string dir = System.IO.Path.GetDirectoryName(absoluteFileName);
        // Backslashes become forward slashes before comparing, so "C:\data\scan" becomes
        // "C:/data/scan". string.Equals is ordinal and case-sensitive, so any difference in casing
        // or a trailing slash makes the result false.
        dir = dir.Replace('\\', '/');
        string bitmapDirName = PceUtils.GetDbPceStorageDirectoryName(pDestDb);
        return dir.Equals(bitmapDirName);
    }
    /// <summary>
    /// Returns true exactly when lrm reports 0 for the ATL string and the native string.
    /// </summary>
    unsafe internal static bool StringsEqualAtlStrict(ATL.cf* str1, sbyte* psz2) {
        return lrm(str1, psz2) == 0;
    }
    /// <summary>
    /// num is 0 when lrm returns 0 and 1 otherwise, and the method returns num != 0. It therefore
    /// returns true only when lrm is non-zero. For the same arguments, that is the opposite of
    /// StringsEqualAtlStrict.
    /// </summary>
    unsafe internal static bool StringsEqualAtl(ATL.cf* str1, sbyte* psz2) {
        int num;
        if (lrm(str1, psz2) == 0) {
            num = 0;
        }
        else {
            num = 1;
        }
        return num != 0;
    }
    unsafe internal static void ReleaseStdEv(Standard.ev* pthis) {
        fiv(pthis);
    }
    /// <summary>
    /// Passes the requested size to fga together with a fixed third argument of 0.
    /// </summary>
    unsafe internal static void ResizeStdBh(Standard.bh* pthis, ulong _Newsize) {
        fga(pthis, _Newsize, 0);
    }
    unsafe internal static void ReleaseStdEh(Standard.NativeRecord06* pthis) {
        fjc(pthis);
    }
    /// <summary>
    /// Reads the first 8 bytes of ex as an address and returns it as a CyPsExpr pointer. Nothing at
    /// that address is touched.
    /// </summary>
    unsafe internal static CyPsExpr* GetExprValue(ex* pthis) {
        return (CyPsExpr*)*(long*)pthis;
    }
    unsafe internal static void ReleaseStdEy(Standard.ey* pthis) {
        fjf(pthis);
    }
    /// <summary>
    /// Iterator comparisons here look only at the first 64-bit word of each iterator, the node
    /// address. Two iterators compare equal exactly when that word matches.
    /// </summary>
    unsafe internal static bool IteratorNotEqualAp(Standard.ap.const_iterator* pthis, Standard.ap.const_iterator* _Right) {
        return !(*(long*)pthis == *(long*)_Right);
    }
    unsafe internal static void ReleaseStdEd(Standard.NativeRecord10* pthis) {
        fkh(pthis);
    }
    unsafe internal static void ReleaseStdFj(Standard.fj* pthis) {
        flc(pthis);
    }
    unsafe internal static void ReleaseStdDs(Standard.NativeRecord20* pthis) {
        fle(pthis);
    }
    unsafe internal static void ReleaseStdFl(Standard.NativeRecord03* pthis) {
        flk(pthis);
    }
    unsafe internal static void ReleaseStdFm(Standard.fm* pthis) {
        flm(pthis);
    }
    unsafe internal static void ReleaseStdEo(Standard.eo* pthis) {
        flo(pthis);
    }
    /// <summary>
    /// Reads the first 8 bytes of fn as the bound's address. GetGeomBoundPtrAlt below has an
    /// identical body.
    /// </summary>
    unsafe internal static CyGeomBound* GetGeomBoundPtr(fn* pthis) {
        return (CyGeomBound*)*(long*)pthis;
    }
    unsafe internal static CyGeomBound* GetGeomBoundPtrAlt(fn* pthis) {
        return (CyGeomBound*)*(long*)pthis;
    }
    unsafe internal static void ReleaseStdFq(Standard.fq* pthis) {
        fls(pthis);
    }
    unsafe internal static void ReleaseStdFw(Standard.fw* pthis) {
        flv(pthis);
    }
    unsafe internal static void ReleaseStdFx(Standard.fx* pthis) {
        flx(pthis);
    }
    unsafe internal static void ReleaseStdGp(Standard.gp* pthis) {
        lyb((Standard.ab*)pthis);
    }
    unsafe internal static void ReleaseDbComponentRef(Standard.gs* pthis) {
        lyc((ImpDbComponentRef*)pthis);
    }
    /// <summary>
    /// In the Free*Buffer methods the allocator object and the element count are not used. Only
    /// _Ptr reaches the single-argument delete.
    /// </summary>
    unsafe internal static void FreeDbComponentRefBuffer(Standard.gb* pthis, ImpDbComponentRef* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static void FreeUintBuffer(Standard.ht* pthis, uint* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    /// <summary>
    /// The default tag value carries no data. Its type, Standard._Nonscalar_ptr_iterator_tag, picks
    /// which fvt overload the compiler binds. The container is passed as its Standard.ge view.
    /// </summary>
    unsafe internal static void FillPsExprRange(Standard.ey* pthis, CyPsExprPtr* _First, CyPsExprPtr* _Last) {
        Standard._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default;
        fvt(_First, _Last, (Standard.ge*)pthis, _Ptr_iterator_tag);
    }
    /// <summary>
    /// Reinterprets the node address as a pointer to its first pointer-sized field without
    /// dereferencing it. The NodePtrCast* variants below work the same way for their own node
    /// types.
    /// </summary>
    unsafe internal static Standard.hf._Node** NodePtrCast(Standard.hf._Node* _Pnode) {
        return (Standard.hf._Node**)_Pnode;
    }
    /// <summary>
    /// Returns the pointer it was given, unchanged.
    /// </summary>
    unsafe internal static int* IdentityIntPtr(int* _Val) {
        return _Val;
    }
    unsafe internal static void FreeHfNodeBuffer(Standard.im* pthis, Standard.hf._Node* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    /// <summary>
    /// fnh moves the iterator in place. Returning the same pointer lets the caller use the advanced
    /// iterator in one expression.
    /// </summary>
    unsafe internal static Standard.ap.const_iterator* AdvanceApIterator(Standard.ap.const_iterator* pthis) {
        fnh(pthis);
        return pthis;
    }
    unsafe internal static Standard.hf._Node* GetApIteratorNode(Standard.ap.const_iterator* pthis) {
        return (Standard.hf._Node*)*(long*)pthis;
    }
    unsafe internal static void FreeFloatBuffer(Standard.gh* pthis, float* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static Standard.hg._Node* GetDeIteratorNode(Standard.de.const_iterator* pthis) {
        return (Standard.hg._Node*)*(long*)pthis;
    }
    /// <summary>
    /// The comparer object pthis is ignored. The ordering comes entirely from lxq on the two ab
    /// values.
    /// </summary>
    unsafe internal static bool CompareAbLess(Standard.dp* pthis, Standard.ab* _Left, Standard.ab* _Right) {
        return lxq(_Left, _Right);
    }
    unsafe internal static void FreeGeomPlaneBuffer(Standard.gw* pthis, CyGeomBound.Plane* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    /// <summary>
    /// This follows the same tag-dispatch pattern as FillPsExprRange. It passes the container to
    /// fvw as its Standard.hc view.
    /// </summary>
    unsafe internal static void FillPsSetRange(Standard.fx* pthis, CyPsSetPtr* _First, CyPsSetPtr* _Last) {
        Standard._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default;
        fvw(_First, _Last, (Standard.hc*)pthis, _Ptr_iterator_tag);
    }
    unsafe internal static void FreePsSetBuffer(Standard.hc* pthis, CyPsSetPtr* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static bool IteratorEqualCs(Standard.cs.const_iterator* pthis, Standard.cs.const_iterator* _Right) {
        return *(long*)pthis == *(long*)_Right;
    }
    unsafe internal static Standard.hj._Node* GetCsIteratorNode(Standard.cs.const_iterator* pthis) {
        return (Standard.hj._Node*)*(long*)pthis;
    }
    /// <summary>
    /// Reads the node address from the iterator and returns that address plus 24 bytes, typed as
    /// Standard.gp*. No memory is read at the result. For example, a node at 0x1000 gives 0x1018.
    /// </summary>
    unsafe internal static Standard.gp* GetCtIteratorEnd(Standard.ct.iterator* pthis) {
        return (Standard.gp*)(*(long*)pthis + 24L);
    }
    unsafe internal static bool IteratorEqualCt(Standard.ct.const_iterator* pthis, Standard.ct.const_iterator* _Right) {
        return *(long*)pthis == *(long*)_Right;
    }
    unsafe internal static Standard.hk._Node* GetCtIteratorNode(Standard.ct.const_iterator* pthis) {
        return (Standard.hk._Node*)*(long*)pthis;
    }
    unsafe internal static bool IteratorEqualCx(Standard.cx.const_iterator* pthis, Standard.cx.const_iterator* _Right) {
        return *(long*)pthis == *(long*)_Right;
    }
    unsafe internal static Standard.hm._Node* GetCxIteratorNode(Standard.cx.const_iterator* pthis) {
        return (Standard.hm._Node*)*(long*)pthis;
    }
    /// <summary>
    /// Returns the address 16 bytes past the one stored in the iterator, typed as
    /// CyImportScanData*. For example, 0x2000 gives 0x2010.
    /// </summary>
    unsafe internal static CyImportScanData* GetImportScanDataPtr(Standard.bz.cb* pthis) {
        return (CyImportScanData*)(*(long*)pthis + 16L);
    }
    unsafe internal static void FreePnt3DblBuffer(Standard.gc* pthis, Pnt3Dbl* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static void FreePsExprBuffer(Standard.ge* pthis, CyPsExprPtr* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static Standard.he._Node** NodePtrCastHe(Standard.he._Node* _Pnode) {
        return (Standard.he._Node**)_Pnode;
    }
    unsafe internal static void FreeHeNodeBuffer(Standard.ja* pthis, Standard.he._Node* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static Standard.ap.const_iterator* AdvanceApIteratorAlt(Standard.ap.const_iterator* pthis) {
        frv(pthis);
        return pthis;
    }
    unsafe internal static Standard.hg._Node** NodePtrCastHg(Standard.hg._Node* _Pnode) {
        return (Standard.hg._Node**)_Pnode;
    }
    unsafe internal static void FreeHgNodeBuffer(Standard.jb* pthis, Standard.hg._Node* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static void FreeRgbDataBuffer(Standard.gi* pthis, ImpRgbData* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static void FreeVec3FltBuffer(Standard.gj* pthis, Vec3Flt* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static Standard.hi._Node** NodePtrCastHi(Standard.hi._Node* _Pnode) {
        return (Standard.hi._Node**)_Pnode;
    }
    unsafe internal static void FreeHiNodeBuffer(Standard.jf* pthis, Standard.hi._Node* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static void FreeAbBuffer(Standard.iq* pthis, Standard.ab* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static Standard.hj._Node** NodePtrCastHj(Standard.hj._Node* _Pnode) {
        return (Standard.hj._Node**)_Pnode;
    }
    /// <summary>
    /// Changes only the pointer's static type. The same address is returned, and callers treat the
    /// gm value as an ab.
    /// </summary>
    unsafe internal static Standard.ab* CastToAb(Standard.gm* _Val) {
        return (Standard.ab*)_Val;
    }
    unsafe internal static void FreeHjNodeBuffer(Standard.jh* pthis, Standard.hj._Node* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static Standard.hk._Node** NodePtrCastHk(Standard.hk._Node* _Pnode) {
        return (Standard.hk._Node**)_Pnode;
    }
    unsafe internal static Standard.ab* CastGpToAb(Standard.gp* _Val) {
        return (Standard.ab*)_Val;
    }
    unsafe internal static void FreeHkNodeBuffer(Standard.jj* pthis, Standard.hk._Node* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static Standard.hl._Node** NodePtrCastHl(Standard.hl._Node* _Pnode) {
        return (Standard.hl._Node**)_Pnode;
    }
    unsafe internal static void FreeHlNodeBuffer(Standard.jk* pthis, Standard.hl._Node* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static void FreeTargetInfoBuffer(Standard.gr* pthis, CySMTargetInfo* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static Standard.hm._Node** NodePtrCastHm(Standard.hm._Node* _Pnode) {
        return (Standard.hm._Node**)_Pnode;
    }
    unsafe internal static void FreeHmNodeBuffer(Standard.jm* pthis, Standard.hm._Node* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    /// <summary>
    /// Uses the same tag-dispatch pattern as the other Fill*Range methods. The range and the
    /// Standard.gu view of the container go to fvy.
    /// </summary>
    unsafe internal static void FillImpPlaneRange(Standard.fm* pthis, ImpPlane* _First, ImpPlane* _Last) {
        Standard._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default;
        fvy(_First, _Last, (Standard.gu*)pthis, _Ptr_iterator_tag);
    }
    unsafe internal static void FreeImpPlaneBuffer(Standard.gu* pthis, ImpPlane* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static void FreeDoubleBuffer(Standard.ha* pthis, double* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static void FreeGridCoordBuffer(Standard.hb* pthis, CyGridCoord* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static Standard.hp._Node** NodePtrCastHp(Standard.hp._Node* _Pnode) {
        return (Standard.hp._Node**)_Pnode;
    }
    unsafe internal static void FreeHpNodeBuffer(Standard.jo* pthis, Standard.hp._Node* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static void FreeHqNodeBuffer(Standard.jp* pthis, Standard.hq._Node* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    /// <summary>
    /// Copies the 8-byte node address from _Val into _Ptr. A null destination is skipped silently,
    /// and _Val is not read in that case.
    /// </summary>
    unsafe internal static void AssignHqNodePtr(Standard.jq* pthis, Standard.hq._Node** _Ptr, Standard.hq._Node** _Val) {
        if (null != _Ptr) {
            *(long*)_Ptr = *(long*)_Val;
        }
    }
    /// <summary>
    /// The advance and retreat helpers that follow each call their own routine, which moves the
    /// iterator in place. Each returns pthis.
    /// </summary>
    unsafe internal static Standard.cs.const_iterator* AdvanceCsIterator(Standard.cs.const_iterator* pthis) {
        fta(pthis);
        return pthis;
    }
    unsafe internal static Standard.cs.const_iterator* RetreatCsIterator(Standard.cs.const_iterator* pthis) {
        fsz(pthis);
        return pthis;
    }
    unsafe internal static Standard.ct.const_iterator* AdvanceCtIterator(Standard.ct.const_iterator* pthis) {
        ftd(pthis);
        return pthis;
    }
    unsafe internal static Standard.ct.const_iterator* RetreatCtIterator(Standard.ct.const_iterator* pthis) {
        ftc(pthis);
        return pthis;
    }
    unsafe internal static Standard.cx.const_iterator* AdvanceCxIterator(Standard.cx.const_iterator* pthis) {
        fte(pthis);
        return pthis;
    }
    unsafe internal static bool IteratorNotEqualDe(Standard.de.const_iterator* pthis, Standard.de.const_iterator* _Right) {
        return !(*(long*)pthis == *(long*)_Right);
    }
    /// <summary>
    /// Constructs the value at a caller-supplied address: fam copies _Val into _Ptr unless _Ptr is
    /// null. If fam throws, the finally block calls the two-argument delete, whose body in this
    /// class is empty. Nothing is released and the exception propagates.
    /// </summary>
    unsafe internal static void AssignImportScanData(Standard.hd* pthis, CyImportScanData* _Ptr, CyImportScanData* _Val) {
        CyImportScanData* _dest = _Ptr;
        void* location = _dest;
        bool constructed = false;
        try {
            if (null == _Ptr) {
                constructed = true;
            }
            else {
                fam(_Ptr, _Val);
                constructed = true;
            }
        }
        finally {
            if (!constructed) {
                delete(_dest, location);
            }
        }
    }
    unsafe internal static bool IteratorNotEqualCt(Standard.ct.const_iterator* pthis, Standard.ct.const_iterator* _Right) {
        return !(*(long*)pthis == *(long*)_Right);
    }
    unsafe internal static bool IteratorNotEqualDd(Standard.dd.const_iterator* pthis, Standard.dd.const_iterator* _Right) {
        return !(*(long*)pthis == *(long*)_Right);
    }
    unsafe internal static bool IteratorEqualDn(Standard.dn.const_iterator* pthis, Standard.dn.const_iterator* _Right) {
        return *(long*)pthis == *(long*)_Right;
    }
    unsafe internal static bool IteratorNotEqualDn(Standard.dn.const_iterator* pthis, Standard.dn.const_iterator* _Right) {
        return !(*(long*)pthis == *(long*)_Right);
    }
    unsafe internal static void FreeHiNode(Standard.jf* pthis, Standard.hi._Node* _Ptr) {
        fvm(_Ptr);
    }
    unsafe internal static Standard.de.const_iterator* AdvanceDeIterator(Standard.de.const_iterator* pthis) {
        fuu(pthis);
        return pthis;
    }
    unsafe internal static void ReleaseStdJr(Standard.jr* pthis) {
        lyb((Standard.ab*)pthis);
    }
    /// <summary>
    /// a &gt; 0.0 is false for 0.0, -0.0 and NaN, so those take the negation branch. -2.5 gives
    /// 2.5, 0.0 gives -0.0, and NaN stays NaN.
    /// </summary>
    unsafe internal static double AbsoluteValue(double* x) {
        double a = *x;
        double num;
        if (a > 0.0) {
            num = a;
        }
        else {
            num = -a;
        }
        return num;
    }
    /// <summary>
    /// Each pointer is read once. On a tie the value from x2 is returned, which equals the other
    /// value anyway. For example, 3 and 7 give 7, and 9 and 9 give 9.
    /// </summary>
    unsafe internal static int MaxOfIntPtrs(int* x1, int* x2) {
        int a;
        int a1 = *x1;
        int a2 = *x2;
        if (a1 <= a2) {
            a = a2;
        }
        else {
            a = a1;
        }
        return a;
    }
    /// <summary>
    /// Each Copy*Range method passes the source range by value and the raw destination to a helper.
    /// It adds the container reinterpreted as the matching allocator type and returns whatever
    /// pointer that helper returns.
    /// </summary>
    unsafe internal static ImpScannerDiagnostics** CopyScannerDiagnostics(Standard.fi* pthis, Standard.cu _First, Standard.cu _Last, ImpScannerDiagnostics** _Ptr) {
        return fvn(_First, _Last, _Ptr, (Standard.gq*)pthis);
    }
    unsafe internal static CySMTargetInfo* CopyTargetInfoRange(Standard.fj* pthis, Standard.cv _First, Standard.cv _Last, CySMTargetInfo* _Ptr) {
        return fvo(_First, _Last, _Ptr, (Standard.gr*)pthis);
    }
    unsafe internal static ImpViewBoxRuntime* CopyViewBoxRange(Standard.NativeRecord03* pthis, Standard.cz _First, Standard.cz _Last, ImpViewBoxRuntime* _Ptr) {
        return fvp(_First, _Last, _Ptr, (Standard.gt*)pthis);
    }
    unsafe internal static ImpPlane* CopyImpPlaneRange(Standard.fm* pthis, Standard.da _First, Standard.da _Last, ImpPlane* _Ptr) {
        return fvq(_First, _Last, _Ptr, (Standard.gu*)pthis);
    }
    unsafe internal static CyGeomBound.Plane* CopyGeomPlaneRange(Standard.eo* pthis, Standard.db _First, Standard.db _Last, CyGeomBound.Plane* _Ptr) {
        // _Last is copied into a local before the call. Only that copy is passed to fws.
        Standard.db lref = _Last;
        return fws(_First, lref, _Ptr, (Standard.gw*)pthis);
    }
    /// <summary>
    /// Follows the same pattern as AssignImportScanData: frp copies into a non-null destination.
    /// The cleanup path reaches the empty two-argument delete.
    /// </summary>
    unsafe internal static void AssignTargetInfo(Standard.gr* pthis, CySMTargetInfo* _Ptr, CySMTargetInfo* _Val) {
        CySMTargetInfo* _dest = _Ptr;
        void* location = _dest;
        bool constructed = false;
        try {
            if (null == _Ptr) {
                constructed = true;
            }
            else {
                frp(_Ptr, _Val);
                constructed = true;
            }
        }
        finally {
            if (!constructed) {
                delete(_dest, location);
            }
        }
    }
    /// <summary>
    /// The allocator argument is ignored. It applies the same lyt call on the Pnt3Dbl view that
    /// ResetTargetInfo uses.
    /// </summary>
    unsafe internal static void ReleaseTargetInfo(Standard.gr* pthis, CySMTargetInfo* _Ptr) {
        lyt((Pnt3Dbl*)_Ptr);
    }
    /// <summary>
    /// Copies _Val into a non-null _Ptr through frq. A failure leads to the empty two-argument
    /// delete, and the exception propagates.
    /// </summary>
    unsafe internal static void AssignViewBoxRuntime(Standard.gt* pthis, ImpViewBoxRuntime* _Ptr, ImpViewBoxRuntime* _Val) {
        ImpViewBoxRuntime* _dest = _Ptr;
        void* location = _dest;
        bool constructed = false;
        try {
            if (null == _Ptr) {
                constructed = true;
            }
            else {
                frq(_Ptr, _Val);
                constructed = true;
            }
        }
        finally {
            if (!constructed) {
                delete(_dest, location);
            }
        }
    }
    /// <summary>
    /// Copies _Val into a non-null _Ptr through lta, with the same construct-then-cleanup pattern
    /// as the neighbouring Assign* methods.
    /// </summary>
    unsafe internal static void AssignDbComponentRef(Standard.gb* pthis, ImpDbComponentRef* _Ptr, ImpDbComponentRef* _Val) {
        ImpDbComponentRef* _dest = _Ptr;
        void* location = _dest;
        bool constructed = false;
        try {
            if (null == _Ptr) {
                constructed = true;
            }
            else {
                lta(_Ptr, _Val);
                constructed = true;
            }
        }
        finally {
            if (!constructed) {
                delete(_dest, location);
            }
        }
    }
    unsafe internal static void AssignPsSetValue(Standard.hc* pthis, CyPsSetPtr* _Ptr, CyPsSetPtr* _Val) {
        CyPsSetPtr* _dest = _Ptr;
        void* location = _dest;
        bool constructed = false;
        try {
            if (null == _Ptr) {
                constructed = true;
            }
            else {
                *(long*)_Ptr = default;
                fgh((fe*)_Ptr, *(long*)_Val);
                constructed = true;
            }
        }
        finally {
            if (!constructed) {
                delete(_dest, location);
            }
        }
    }
    /// <summary>
    /// This is a strict comparison: equal values give false, so 4 and 4 give false while 3 and 4
    /// give true.
    /// </summary>
    unsafe internal static bool LessThanInt(Standard.ao* pthis, int* _Left, int* _Right) {
        return *_Left < *_Right;
    }
    unsafe internal static void SwapSbyte(sbyte* _Left, sbyte* _Right) {
        // When both pointers address the same byte, nothing is written. Otherwise the two values
        // trade places through _Tmp.
        if (_Left != _Right) {
            sbyte _Tmp = *_Left;
            *_Left = *_Right;
            *_Right = _Tmp;
        }
    }
    /// <summary>
    /// Behaves the same as AssignHqNodePtr. It copies one 8-byte node address only when the
    /// destination is non-null.
    /// </summary>
    unsafe internal static void AssignLgNodePtr(Standard.li* pthis, Standard.lg._Node** _Ptr, Standard.lg._Node** _Val) {
        if (null != _Ptr) {
            *(long*)_Ptr = *(long*)_Val;
        }
    }
    unsafe internal static void FreeLgNodeBuffer(Standard.lh* pthis, Standard.lg._Node* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    /// <summary>
    /// The allocator is ignored. The object reference is released through lyc on its
    /// ImpDbComponentRef view.
    /// </summary>
    unsafe internal static void ReleaseDbObjRef(Standard.ih* pthis, ImpDbObjRef* _Ptr) {
        lyc((ImpDbComponentRef*)_Ptr);
    }
    unsafe internal static void FreeDbObjRefBuffer(Standard.ih* pthis, ImpDbObjRef* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static void ReleaseStdLb(Standard.lb* pthis) {
        fxs(pthis);
    }
    [System.Runtime.CompilerServices.SpecialName]
    unsafe internal static ImpClassId* AssignClassId(ImpClassId* pthis, ImpClassId* rOther) {
        *(ushort*)pthis = *(ushort*)rOther;
        return pthis;
    }
    /// <summary>
    /// This two-argument delete has an empty body. Every Assign* cleanup path above that calls it
    /// releases nothing.
    /// </summary>
    unsafe internal static void delete(void* _Ptr, void* _locBuf) {
    }
    unsafe internal static void FreeIntBuffer(Standard.hv* pthis, int* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    /// <summary>
    /// Both references are viewed as ImpDbComponentRef so that lxx can copy other into pthis. pthis
    /// is returned.
    /// </summary>
    unsafe internal static ImpDbObjRef* AssignDbObjRef(ImpDbObjRef* pthis, ImpDbObjRef* other) {
        lxx((ImpDbComponentRef*)pthis, (ImpDbComponentRef*)other);
        return pthis;
    }
    unsafe internal static void NoOpClassId(ImpClassId* pthis) {
    }
    unsafe internal static void ReleaseDbObjRefValue(ImpDbObjRef* pthis) {
        lyc((ImpDbComponentRef*)pthis);
    }
    /// <summary>
    /// Unlike ResetTargetInfo, which calls lyt, this calls lyl on the Pnt3Dbl view. It returns
    /// pthis.
    /// </summary>
    unsafe internal static CySMTargetInfo* ResetTargetInfoValue(CySMTargetInfo* pthis) {
        lyl((Pnt3Dbl*)pthis);
        return pthis;
    }
    unsafe internal static ImpClassId* SetClassIdTo295(ImpClassId* b) {
        *(short*)b = 295;
        return b;
    }
    unsafe internal static ImpClassId* SetClassIdTo339(ImpClassId* b) {
        *(short*)b = 339;
        return b;
    }
    unsafe internal static ImpClassId* SetClassIdTo29(ImpClassId* b) {
        *(short*)b = 29;
        return b;
    }
    unsafe internal static ImpClassId* SetClassIdTo20(ImpClassId* b) {
        *(short*)b = 20;
        return b;
    }
    unsafe internal static ImpClassId* SetClassIdTo46(ImpClassId* b) {
        *(short*)b = 46;
        return b;
    }
    unsafe internal static ImpClassId* SetClassIdTo87(ImpClassId* b) {
        *(short*)b = 87;
        return b;
    }
    unsafe internal static void ReleaseStdNa(Standard.na* pthis) {
        gbm((Standard.my*)pthis);
    }
    unsafe internal static void ReleaseStdNc(Standard.nc* pthis) {
        gbj(pthis);
    }
    unsafe internal static void ReleaseStdNe(Standard.ne* pthis) {
        gbk(pthis);
    }
    unsafe internal static Standard.nf* AssignImporterBase(Standard.nf* pthis, ImpC10ImporterBase* _Ptr) {
        *(long*)pthis = (long)_Ptr;
        return pthis;
    }
    unsafe internal static void ReleaseImporterBase(Standard.nf* pthis) {
        // Reads back the address stored by AssignImporterBase and passes it to the single-argument
        // delete.
        delete((void*)*(long*)pthis);
    }
    unsafe internal static bool IteratorNotEqualMy(Standard.my.const_iterator* pthis, Standard.my.const_iterator* _Right) {
        return !(*(long*)pthis == *(long*)_Right);
    }
    unsafe internal static bool IteratorEqualMy(Standard.my.const_iterator* pthis, Standard.my.const_iterator* _Right) {
        return *(long*)pthis == *(long*)_Right;
    }
    /// <summary>
    /// Reads the iterator's first 8 bytes as the node address, without dereferencing it.
    /// </summary>
    unsafe internal static Standard.nk._Node* GetMyIteratorNode(Standard.my.const_iterator* pthis) {
        return (Standard.nk._Node*)*(long*)pthis;
    }
    unsafe internal static void FreeDbObjPtrBuffer(Standard.nh* pthis, ImpDbObj** _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static void FreeTransformationBuffer(Standard.nj* pthis, ImpTransformation* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static Standard.nk._Node** NodePtrCastNk(Standard.nk._Node* _Pnode) {
        return (Standard.nk._Node**)_Pnode;
    }
    unsafe internal static Standard.ab* CastNgToAb(Standard.ng* _Val) {
        return (Standard.ab*)_Val;
    }
    unsafe internal static void FreeNkNodeBuffer(Standard.nl* pthis, Standard.nk._Node* _Ptr, ulong __unnamed001) {
        delete(_Ptr);
    }
    unsafe internal static Standard.my.const_iterator* AdvanceMyIterator(Standard.my.const_iterator* pthis) {
        gcs(pthis);
        return pthis;
    }
    /// <summary>
    /// Hands the rgb range and destination to gcv, along with the container viewed as Standard.gi,
    /// and returns gcv's result.
    /// </summary>
    unsafe internal static ImpRgbData* CopyRgbDataRange(Standard.ec* pthis, Standard.dg _First, Standard.dg _Last, ImpRgbData* _Ptr) {
        return gcv(_First, _Last, _Ptr, (Standard.gi*)pthis);
    }
    unsafe internal static void ReleaseStdNg(Standard.ng* pthis) {
        lyb((Standard.ab*)pthis);
    }
    /// <summary>
    /// Copies an int range through gcz, with the container reinterpreted as Standard.hv.
    /// </summary>
    unsafe internal static int* CopyIntRange(Standard.bh* pthis, Standard.ah _First, Standard.ah _Last, int* _Ptr) {
        return gcz(_First, _Last, _Ptr, (Standard.hv*)pthis);
    }
    unsafe internal static ImpClassId* SetClassIdTo5(ImpClassId* b) {
        *(short*)b = 5;
        return b;
    }
    unsafe internal static ImpClassId* SetClassIdTo30(ImpClassId* b) {
        *(short*)b = 30;
        return b;
    }
    /// <summary>
    /// Reads the stored id as an unsigned 16-bit value and returns mev's int result for the
    /// constant 30. IsClassId31, 75 and 94 follow the same pattern.
    /// </summary>
    unsafe internal static int IsClassId30(ImpClassId* pthis) {
        ushort t = *(ushort*)pthis;
        return mev(30, t);
    }
    unsafe internal static ImpClassId* SetClassIdTo347(ImpClassId* b) {
        *(short*)b = 347;
        return b;
    }
    unsafe internal static ImpClassId* SetClassIdTo107(ImpClassId* b) {
        *(short*)b = 107;
        return b;
    }
    unsafe internal static ImpClassId* SetClassIdTo32(ImpClassId* b) {
        *(short*)b = 32;
        return b;
    }
    unsafe internal static ImpClassId* SetClassIdTo31(ImpClassId* b) {
        *(short*)b = 31;
        return b;
    }
    unsafe internal static int IsClassId31(ImpClassId* pthis) {
        ushort t = *(ushort*)pthis;
        return mev(31, t);
    }
    unsafe internal static int IsClassId75(ImpClassId* pthis) {
        ushort t = *(ushort*)pthis;
        return mev(75, t);
    }
    unsafe internal static int IsClassId94(ImpClassId* pthis) {
        ushort t = *(ushort*)pthis;
        return mev(94, t);
    }
    unsafe internal static ImpClassId* SetClassIdTo297(ImpClassId* b) {
        *(short*)b = 297;
        return b;
    }
    unsafe internal static void WritePointRecord(ImpExportRepWriter* pthis, Pnt3Dbl* rPoint, bool bHasIntensity, float Intensity, bool bHasColor, ImpRgbData* rColor, bool bHasNormal, Vec3Flt* rNormal) {
    }
    /// <summary>
    /// Returns the constant 7 for every writer. pthis is not read.
    /// </summary>
    unsafe internal static int GetRepWriterVersion(ImpExportRepWriter* pthis) {
        return 7;
    }
    unsafe internal static void WriteCloudNodeName(ImpExportRepWriter* pthis, Standard.ab* rCloudNodeName) {
    }
    unsafe internal static void FinishRepWriter(ImpExportRepWriter* pthis) {
    }
    /// <summary>
    /// Views the gridded exporter as an ImpNonGriddedExporterBase and runs gfj on it.
    /// </summary>
    unsafe internal static void ExportGridded(ImpGriddedExporterBase* pthis) {
        gfj((ImpNonGriddedExporterBase*)pthis);
    }
}
