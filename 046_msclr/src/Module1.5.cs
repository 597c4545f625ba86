internal partial class Module1 {
	/// <summary>
	/// Two iterators compare unequal when their first 8 bytes, read as one 64-bit value, differ.
	/// Only that stored word is compared, so two iterators that hold the same address count as
	/// equal whatever else they contain. The sbyte and ternary chain only turns the result into a
	/// one-byte bool for the U1 marshalling.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool AgbIteratorNotEqual(global::Standard.agb.const_iterator* b, global::Standard.agb.const_iterator* @_Right) {
		return (sbyte)((*(long*)b == *(long*)@_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
	}

	/// <summary>
	/// Reads the 64-bit address stored in the first 8 bytes of b and returns the address 16 bytes
	/// past it. For a stored address of 0x1000 the result is 0x1010. Nothing beyond b itself is
	/// dereferenced, so a zero stored address gives 16, not null.
	/// </summary>
	internal static unsafe global::Standard.agw* AgvNodeValue(global::Standard.agt.agv* b) {
		return (global::Standard.agw*)(*(long*)b + 16L);
	}

	/// <summary>
	/// Uses the same one-word inequality test as AgbIteratorNotEqual, here on agu values.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool AguIteratorNotEqual(global::Standard.agt.agu* b, global::Standard.agt.agu* @_Right) {
		return (sbyte)((*(long*)b == *(long*)@_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
	}

	/// <summary>
	/// Works like AgvNodeValue but adds 24 bytes to the stored address instead of 16.
	/// </summary>
	internal static unsafe global::Standard.sy* OmIteratorValue(global::Standard.om.iterator* b) {
		return (global::Standard.sy*)(*(long*)b + 24L);
	}

	/// <summary>
	/// Returns the node pointer reinterpreted as a pointer to its own first 8 bytes. Reading or
	/// writing through the result touches that first field of the node. A null node is not checked
	/// and gives a null result.
	/// </summary>
	internal static unsafe global::Standard.hh._Node** HhNodeNext(global::Standard.hh._Node* @_Pnode) {
		return (global::Standard.hh._Node**)@_Pnode;
	}

	/// <summary>
	/// This is the equality form of the not-equal helpers: it is true when the first 64-bit words
	/// of both iterators match.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool AfyIteratorEqual(global::Standard.afy.const_iterator* b, global::Standard.afy.const_iterator* @_Right) {
		return (sbyte)(*(long*)b == *(long*)@_Right ? 1 : 0) != 0;
	}

	/// <summary>
	/// Returns the raw 64-bit word at the start of the iterator as a node pointer, without any
	/// validation.
	/// </summary>
	internal static unsafe global::Standard.agz._Node* AfyIteratorNode(global::Standard.afy.const_iterator* b) {
		return (global::Standard.agz._Node*)(*(long*)b);
	}

	/// <summary>
	/// Uses the same first-word equality test for afz iterators.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool AfzIteratorEqual(global::Standard.afz.const_iterator* b, global::Standard.afz.const_iterator* @_Right) {
		return (sbyte)(*(long*)b == *(long*)@_Right ? 1 : 0) != 0;
	}

	/// <summary>
	/// Returns the iterator's first 64-bit word as an ahb node pointer, with no check.
	/// </summary>
	internal static unsafe global::Standard.ahb._Node* AfzIteratorNode(global::Standard.afz.const_iterator* b) {
		return (global::Standard.ahb._Node*)(*(long*)b);
	}

	/// <summary>
	/// Returns the iterator's first 64-bit word as an ahc node pointer, with no check.
	/// </summary>
	internal static unsafe global::Standard.ahc._Node* AgaIteratorNode(global::Standard.aga.const_iterator* b) {
		return (global::Standard.ahc._Node*)(*(long*)b);
	}

	/// <summary>
	/// The element count argument is ignored and the node is released with a plain delete. The size
	/// the caller passes has no effect on what is freed.
	/// </summary>
	internal static unsafe void JcDeallocate(global::Standard.jc* b, global::Standard.hh._Node* @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	/// <summary>
	/// Reinterprets the node as a pointer to its first 8-byte field, as HhNodeNext does.
	/// </summary>
	internal static unsafe global::Standard.agz._Node** AgzNodeNext(global::Standard.agz._Node* @_Pnode) {
		return (global::Standard.agz._Node**)@_Pnode;
	}

	/// <summary>
	/// Only reinterprets the agr address as an ImpDbObjRef address; nothing is converted or copied.
	/// </summary>
	internal static unsafe global::ImpDbObjRef* AgrToObjRef(global::Standard.agr* _Val) {
		return (global::ImpDbObjRef*)_Val;
	}

	/// <summary>
	/// Ignores the count, as JcDeallocate does, and deletes the node.
	/// </summary>
	internal static unsafe void AhlDeallocate(global::Standard.ahl* b, global::Standard.agz._Node* @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	/// <summary>
	/// Calls klz on the caller's iterator in place and returns the same pointer, so any change is
	/// visible to the caller and calls can be chained.
	/// </summary>
	internal static unsafe global::Standard.afy.const_iterator* AfyIteratorMoveNext(global::Standard.afy.const_iterator* b) {
		klz(b);
		return b;
	}

	/// <summary>
	/// Calls kly on the iterator in place and returns the same pointer, so calls can be chained.
	/// </summary>
	internal static unsafe global::Standard.afy.const_iterator* AfyIteratorMovePrevious(global::Standard.afy.const_iterator* b) {
		kly(b);
		return b;
	}

	internal static unsafe global::Standard.aha._Node** AhaNodeNext(global::Standard.aha._Node* @_Pnode) {
		return (global::Standard.aha._Node**)@_Pnode;
	}

	/// <summary>
	/// Ignores the count argument and deletes the node directly.
	/// </summary>
	internal static unsafe void AhmDeallocate(global::Standard.ahm* b, global::Standard.aha._Node* @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	internal static unsafe global::Standard.ahb._Node** AhbNodeNext(global::Standard.ahb._Node* @_Pnode) {
		return (global::Standard.ahb._Node**)@_Pnode;
	}

	/// <summary>
	/// Only reinterprets the agx address as ImpDbObjRef; nothing is copied.
	/// </summary>
	internal static unsafe global::ImpDbObjRef* AgxToObjRef(global::Standard.agx* _Val) {
		return (global::ImpDbObjRef*)_Val;
	}

	internal static unsafe void AhoDeallocate(global::Standard.aho* b, global::Standard.ahb._Node* @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	/// <summary>
	/// Reinterprets the acz address as an int pointer. Reading through it reads the first 4 bytes
	/// of the acz value.
	/// </summary>
	internal static unsafe int* AczToInt(global::Standard.acz* _Val) {
		return (int*)_Val;
	}

	internal static unsafe global::Standard.ahc._Node** AhcNodeNext(global::Standard.ahc._Node* @_Pnode) {
		return (global::Standard.ahc._Node**)@_Pnode;
	}

	/// <summary>
	/// Reinterprets the agy address as an int pointer; no value is read here.
	/// </summary>
	internal static unsafe int* AgyToInt(global::Standard.agy* _Val) {
		return (int*)_Val;
	}

	internal static unsafe void AhrDeallocate(global::Standard.ahr* b, global::Standard.ahc._Node* @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	/// <summary>
	/// Runs kmp on the iterator in place and returns the same pointer for chaining.
	/// </summary>
	internal static unsafe global::Standard.aay.const_iterator* AayIteratorMoveNext(global::Standard.aay.const_iterator* b) {
		kmp(b);
		return b;
	}

	/// <summary>
	/// Runs kmr on the iterator in place and returns the same pointer.
	/// </summary>
	internal static unsafe global::Standard.afz.const_iterator* AfzIteratorMoveNext(global::Standard.afz.const_iterator* b) {
		kmr(b);
		return b;
	}

	/// <summary>
	/// Runs kmq on the iterator in place and returns the same pointer.
	/// </summary>
	internal static unsafe global::Standard.afz.const_iterator* AfzIteratorMovePrevious(global::Standard.afz.const_iterator* b) {
		kmq(b);
		return b;
	}

	/// <summary>
	/// Runs kmt on the iterator in place and returns the same pointer.
	/// </summary>
	internal static unsafe global::Standard.aga.const_iterator* AgaIteratorMoveNext(global::Standard.aga.const_iterator* b) {
		kmt(b);
		return b;
	}

	/// <summary>
	/// Runs kms on the iterator in place and returns the same pointer.
	/// </summary>
	internal static unsafe global::Standard.aga.const_iterator* AgaIteratorMovePrevious(global::Standard.aga.const_iterator* b) {
		kms(b);
		return b;
	}

	/// <summary>
	/// A null _Ptr does nothing. Otherwise kgh receives the target and the source value. flag is
	/// set only after kgh returns, so if kgh throws, the finally block calls the two-argument
	/// delete on the target before the exception continues upward. On a normal return the finally
	/// block does nothing.
	/// </summary>
	internal static unsafe void AhjConstruct(global::Standard.ahj* b, global::Standard.agl* @_Ptr, global::Standard.agl* @_Val) {
		global::Standard.agl* _Obj;
		void* pObj = (void*)@_Ptr;
		_Obj = @_Ptr;
		bool flag = false;
		try {
			bool flag2 = @_Ptr == null;
			if (flag2) {
				flag = true;
			} else {
				kgh(@_Ptr, @_Val);
				flag = true;
			}
		} finally {
			bool flag3 = !flag;
			if (flag3) {
				delete((void*)_Obj, pObj);
			}
		}
	}

	/// <summary>
	/// The count argument is unused and the node is deleted directly.
	/// </summary>
	internal static unsafe void AhvDeallocate(global::Standard.ahv* b, global::Standard.ahg._Node* _Ptr, ulong @__unnamed001) {
		delete((void*)_Ptr);
	}

	/// <summary>
	/// When _Ptr is non-null, copies the 8-byte node pointer stored at _Val into the slot at _Ptr.
	/// _Val is read without a null check, so callers must always pass a valid source.
	/// </summary>
	internal static unsafe void AhwConstruct(global::Standard.ahw* b, global::Standard.ahg._Node** @_Ptr, global::Standard.ahg._Node** @_Val) {
		bool flag = @_Ptr != null;
		if (flag) {
			*(long*)@_Ptr = *(long*)@_Val;
		}
	}

	/// <summary>
	/// Passes the node to knu; the allocator argument b is not used.
	/// </summary>
	internal static unsafe void AhlDestroy(global::Standard.ahl* b, global::Standard.agz._Node* @_Ptr) {
		knu(@_Ptr);
	}

	/// <summary>
	/// A default forward_iterator_tag is built and passed so that knx is called in its
	/// forward-iterator form. The three iterators are passed through by value.
	/// </summary>
	internal static unsafe void AfvInsertRange(global::Standard.afv* b, global::Standard.afv.afw @_Where, global::Standard.afv.afw @_First, global::Standard.afv.afw @_Last) {
		global::Standard.forward_iterator_tag @_Tag = default(global::Standard.forward_iterator_tag);
		knx(b, @_Where, @_First, @_Last, @_Tag);
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool PointBaseCacheHasProperties(global::CyPointBaseCachePce* b) {
		return true;
	}

	/// <summary>
	/// Hands the cache pointer to kpf and returns its managed result unchanged.
	/// </summary>
	internal static unsafe global::SelviZa.PointCloudEngine.PointClouds.IRProperties3D PointBaseCacheGetProperties(global::CyPointBaseCachePce* b) {
		return kpf(b);
	}

	/// <summary>
	/// The native slot holds a GCHandle stored as a 64-bit integer. The handle is rebuilt from that
	/// value and freed, then the slot is set to zero so later reads of this slot see zero rather
	/// than the freed handle value.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThroughAttribute]
	internal static unsafe void FreeRzHandle(global::rz* @__unnamed000) {
		nint ptr = new global::System.IntPtr(*(long*)@__unnamed000);
		global::System.Runtime.InteropServices.GCHandle gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		gchandle.Free();
		*(long*)@__unnamed000 = 0L;
	}

	/// <summary>
	/// Reinterprets the aii address as an ImpDbComponentRef address and passes it to lyc.
	/// </summary>
	internal static unsafe void AiiDestroy(global::Standard.aii* @__unnamed000) {
		lyc((global::ImpDbComponentRef*)@__unnamed000);
	}

	/// <summary>
	/// Compares only the first 64-bit word of each aic iterator.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool AicIteratorEqual(global::Standard.aic.const_iterator* b, global::Standard.aic.const_iterator* @_Right) {
		return (sbyte)(*(long*)b == *(long*)@_Right ? 1 : 0) != 0;
	}

	/// <summary>
	/// Returns the iterator's first word as an aij node pointer, with no check.
	/// </summary>
	internal static unsafe global::Standard.aij._Node* AicIteratorNode(global::Standard.aic.const_iterator* b) {
		return (global::Standard.aij._Node*)(*(long*)b);
	}

	/// <summary>
	/// The count argument is ignored and the array block is deleted.
	/// </summary>
	internal static unsafe void AigDeallocate(global::Standard.aig* b, global::CyDbPceExtension** @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	internal static unsafe global::Standard.aij._Node** AijNodeNext(global::Standard.aij._Node* @_Pnode) {
		return (global::Standard.aij._Node**)@_Pnode;
	}

	/// <summary>
	/// Only reinterprets the aii address as ImpDbObjRef.
	/// </summary>
	internal static unsafe global::ImpDbObjRef* AiiToObjRef(global::Standard.aii* _Val) {
		return (global::ImpDbObjRef*)_Val;
	}

	internal static unsafe void AinDeallocate(global::Standard.ain* b, global::Standard.aij._Node* @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	/// <summary>
	/// Runs kqw on the iterator in place and returns the same pointer.
	/// </summary>
	internal static unsafe global::Standard.aic.const_iterator* AicIteratorMoveNext(global::Standard.aic.const_iterator* b) {
		kqw(b);
		return b;
	}

	/// <summary>
	/// Runs kqv on the iterator in place and returns the same pointer.
	/// </summary>
	internal static unsafe global::Standard.aic.const_iterator* AicIteratorMovePrevious(global::Standard.aic.const_iterator* b) {
		kqv(b);
		return b;
	}

	internal static unsafe global::CyPointCacheMgrPceUrlCache* CreatePceUrlCache() {
		global::CyPointCacheMgrPceUrlCacheImpl* cyPointCacheMgrPceUrlCacheImpl = (global::CyPointCacheMgrPceUrlCacheImpl*)@new(16ul);
		bool flag = false;
		global::CyPointCacheMgrPceUrlCacheImpl* cyPointCacheMgrPceUrlCacheImpl2;
		try {
			bool flag2 = cyPointCacheMgrPceUrlCacheImpl != null;
			if (flag2) {
				cyPointCacheMgrPceUrlCacheImpl2 = krd(cyPointCacheMgrPceUrlCacheImpl);
				flag = true;
			} else {
				cyPointCacheMgrPceUrlCacheImpl2 = null;
				flag = true;
			}
		} finally {
			bool flag3 = !flag;
			if (flag3) {
				delete((void*)cyPointCacheMgrPceUrlCacheImpl);
			}
		}
		return (global::CyPointCacheMgrPceUrlCache*)cyPointCacheMgrPceUrlCacheImpl2;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot, as FreeRzHandle does, here for an aik slot.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThroughAttribute]
	internal static unsafe void FreeAikHandle(global::aik* @__unnamed000) {
		nint ptr = new global::System.IntPtr(*(long*)@__unnamed000);
		global::System.Runtime.InteropServices.GCHandle gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		gchandle.Free();
		*(long*)@__unnamed000 = 0L;
	}

	/// <summary>
	/// The slot in b stores a GCHandle whose Target is the managed object it holds. If the new
	/// object is the same reference as the current target, nothing happens, so an object that is
	/// assigned again is not disposed while still in use. Otherwise a non-null old target is
	/// disposed when it implements IDisposable, and the same handle is then pointed at the new
	/// object. The handle itself is never freed or reallocated. Passing null disposes the old
	/// target and leaves the handle targeting null.
	/// </summary>
	internal static unsafe void ResetPceUrlCacheRoot(global::msclr.aif* b, global::CsUtility.PhoenixPceUrlCache _new_ptr) {
		nint ptr;
		System.Runtime.InteropServices.GCHandle gchandle;
		nint ptr2;
		System.Runtime.InteropServices.GCHandle gchandle2;
		System.IDisposable dispose;
		nint ptr3;
		System.Runtime.InteropServices.GCHandle gchandle3;
		nint ptr4 = new global::System.IntPtr(*(long*)b);
		gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr4;
		// != between two object-typed operands compares references, so an equal but distinct
		// object still counts as a change and causes the old one to be disposed.
		bool flag = gchandle.Target != (object)_new_ptr;
		if (flag) {
			ptr = new global::System.IntPtr(*(long*)b);
			gchandle2 = (global::System.Runtime.InteropServices.GCHandle)ptr;
			bool flag2 = gchandle2.Target != null;
			if (flag2) {
				ptr2 = new global::System.IntPtr(*(long*)b);
				gchandle2 = (global::System.Runtime.InteropServices.GCHandle)ptr2;
				// This method uses as, unlike PropertyWriterRootReset and BinaryWriterRootReset.
				// An old target that does not implement IDisposable is skipped here rather than
				// causing an InvalidCastException.
				dispose = (gchandle2.Target as global::System.IDisposable);
				bool flag3 = dispose != null;
				if (flag3) {
					dispose.Dispose();
				}
			}
			ptr3 = new global::System.IntPtr(*(long*)b);
			gchandle3 = (global::System.Runtime.InteropServices.GCHandle)ptr3;
			gchandle3.Target = (object)_new_ptr;
		}
	}

	/// <summary>
	/// Reinterprets the agn address as agc and passes it to ktb.
	/// </summary>
	internal static unsafe void AgnDestroy(global::Standard.agn* @__unnamed000) {
		ktb((global::Standard.agc*)@__unnamed000);
	}

	/// <summary>
	/// Reinterprets the ago address as agd and passes it to kte.
	/// </summary>
	internal static unsafe void AgoDestroy(global::Standard.ago* @__unnamed000) {
		kte((global::Standard.agd*)@__unnamed000);
	}

	/// <summary>
	/// Reinterprets the agp address as age and passes it to ktn.
	/// </summary>
	internal static unsafe void AgpDestroy(global::Standard.agp* @__unnamed000) {
		ktn((global::Standard.age*)@__unnamed000);
	}

	/// <summary>
	/// Reinterprets both agp pointers as age and calls ksk with the left one first. It returns the
	/// left pointer so assignments can be chained.
	/// </summary>
	internal static unsafe global::Standard.agp* AgpAssign(global::Standard.agp* @__unnamed000, global::Standard.agp* @_0) {
		ksk((global::Standard.age*)@__unnamed000, (global::Standard.age*)@_0);
		return @__unnamed000;
	}

	/// <summary>
	/// A null list gives the empty string. Otherwise each element is appended through
	/// StringBuilder.Append and joined with commas, with no spaces and no trailing comma. For
	/// example, [3, 5, 8] gives "3,5,8", [7] gives "7" and an empty list gives "". Count is read
	/// once before the loop. The capacity of 1000 is only the starting buffer size, and longer
	/// output still grows it.
	/// </summary>
	internal static string IListToString<T>(global::System.Collections.Generic.IList<T> myList) {
		bool flag = myList == null;
		string result;
		if (flag) {
			result = "";
		} else {
			int num = myList.Count;
			global::System.Text.StringBuilder stringBuilder = new global::System.Text.StringBuilder(1000);
			int i = 0;
			while (i < num) {
				stringBuilder.Append(myList[i]);
				// The separator is skipped only at the last index, num - 1, which is what prevents
				// a trailing comma.
				bool flag2 = i != num - 1;
				if (flag2) {
					stringBuilder.Append(",");
				}
				i++;
			}
			result = stringBuilder.ToString();
		}
		return result;
	}

	/// <summary>
	/// Frees the GCHandle in an abf slot and zeroes the slot, in that order.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThroughAttribute]
	internal static unsafe void FreeAbfHandle(global::abf* @__unnamed000) {
		nint ptr = new global::System.IntPtr(*(long*)@__unnamed000);
		global::System.Runtime.InteropServices.GCHandle gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		gchandle.Free();
		*(long*)@__unnamed000 = 0L;
	}

	/// <summary>
	/// Adds 24 bytes to the address stored in the iterator and returns it as a CyPceBlockId
	/// pointer. The iterator itself is not changed.
	/// </summary>
	internal static unsafe global::CyPceBlockId* AgeIteratorBlockId(global::Standard.age.iterator* b) {
		return (global::CyPceBlockId*)(*(long*)b + 24L);
	}

	/// <summary>
	/// Compares only the first 64-bit word of each age iterator.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool AgeIteratorEqual(global::Standard.age.const_iterator* b, global::Standard.age.const_iterator* @_Right) {
		return (sbyte)(*(long*)b == *(long*)@_Right ? 1 : 0) != 0;
	}

	/// <summary>
	/// This is the negation of AgeIteratorEqual, using the same single-word test.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool AgeIteratorNotEqual(global::Standard.age.const_iterator* b, global::Standard.age.const_iterator* @_Right) {
		return (sbyte)((*(long*)b == *(long*)@_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
	}

	/// <summary>
	/// Compares only the first 64-bit word of each agd iterator.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool AgdIteratorEqual(global::Standard.agd.const_iterator* b, global::Standard.agd.const_iterator* @_Right) {
		return (sbyte)(*(long*)b == *(long*)@_Right ? 1 : 0) != 0;
	}

	/// <summary>
	/// The byte count is ignored and the buffer is deleted.
	/// </summary>
	internal static unsafe void GfDeallocate(global::Standard.gf* b, byte* @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	/// <summary>
	/// The agf argument is unused. The result is lfb applied to the two block ids, left then right,
	/// so the argument order matters whenever lfb is not symmetric.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool AgfCompare(global::Standard.agf* b, global::CyPceBlockId* @__unnamed001, global::CyPceBlockId* @_Right) {
		return lfb(@__unnamed001, @_Right);
	}

	internal static unsafe global::Standard.ahf._Node** AhfNodeNext(global::Standard.ahf._Node* @_Pnode) {
		return (global::Standard.ahf._Node**)@_Pnode;
	}

	/// <summary>
	/// Returns the agd iterator's first word as an ahe node pointer, with no check.
	/// </summary>
	internal static unsafe global::Standard.ahe._Node* AgdIteratorNode(global::Standard.agd.const_iterator* b) {
		return (global::Standard.ahe._Node*)(*(long*)b);
	}

	internal static unsafe global::Standard.ahd._Node** AhdNodeNext(global::Standard.ahd._Node* @_Pnode) {
		return (global::Standard.ahd._Node**)@_Pnode;
	}

	/// <summary>
	/// The count is unused and the node is deleted.
	/// </summary>
	internal static unsafe void AhsDeallocate(global::Standard.ahs* b, global::Standard.ahd._Node* @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	internal static unsafe global::Standard.ahe._Node** AheNodeNext(global::Standard.ahe._Node* @_Pnode) {
		return (global::Standard.ahe._Node**)@_Pnode;
	}

	/// <summary>
	/// Only reinterprets the ahx address as a CyPceBlockId address.
	/// </summary>
	internal static unsafe global::CyPceBlockId* AhxToBlockId(global::Standard.ahx* @_Val) {
		return (global::CyPceBlockId*)@_Val;
	}

	/// <summary>
	/// The count is unused and the node is deleted.
	/// </summary>
	internal static unsafe void AhtDeallocate(global::Standard.aht* b, global::Standard.ahe._Node* @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	/// <summary>
	/// The count is unused and the block id array is deleted directly.
	/// </summary>
	internal static unsafe void AhiDeallocate(global::Standard.ahi* b, global::CyPceBlockId* @__unnamed001, ulong @__unnamed002) {
		delete((void*)@__unnamed001);
	}

	/// <summary>
	/// The count is unused and the node is deleted.
	/// </summary>
	internal static unsafe void AhuDeallocate(global::Standard.ahu* b, global::Standard.ahf._Node* @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	/// <summary>
	/// The count is unused and the pointer array is deleted.
	/// </summary>
	internal static unsafe void AixDeallocate(global::Standard.aix* b, global::CyPcePointBlockCache** @__unnamed001, ulong __unnamed002) {
		delete((void*)@__unnamed001);
	}

	/// <summary>
	/// A default _Nonscalar_ptr_iterator_tag selects the kws form that is used. b is reinterpreted
	/// as ahi and passed last.
	/// </summary>
	internal static unsafe void AiwDestroyRange(global::Standard.aiw* b, global::CyPceBlockId* @_First, global::CyPceBlockId* @_Last) {
		global::Standard._Nonscalar_ptr_iterator_tag _Tag = default(global::Standard._Nonscalar_ptr_iterator_tag);
		kws(@_First, @_Last, (global::Standard.ahi*)b, _Tag);
	}

	/// <summary>
	/// Runs kvn on the iterator in place and returns the same pointer.
	/// </summary>
	internal static unsafe global::Standard.agd.const_iterator* AgdIteratorMoveNext(global::Standard.agd.const_iterator* b) {
		kvn(b);
		return b;
	}

	/// <summary>
	/// Runs kvm on the iterator in place and returns the same pointer.
	/// </summary>
	internal static unsafe global::Standard.agd.const_iterator* AgdIteratorMovePrevious(global::Standard.agd.const_iterator* b) {
		kvm(b);
		return b;
	}

	/// <summary>
	/// Passes the node to kwj; b is not used.
	/// </summary>
	internal static unsafe void AhsDestroy(global::Standard.ahs* b, global::Standard.ahd._Node* @_Ptr) {
		kwj(@_Ptr);
	}

	/// <summary>
	/// Passes the node to kwk; b is not used.
	/// </summary>
	internal static unsafe void AhtDestroy(global::Standard.aht* b, global::Standard.ahe._Node* @_Ptr) {
		kwk(@_Ptr);
	}

	/// <summary>
	/// Reinterprets b as gf and forwards the range and destination to kwr, returning the pointer
	/// kwr gives back.
	/// </summary>
	internal static unsafe byte* ByteVectorUninitializedCopy(global::Standard.NativeRecord24* b, global::Standard.cm @_First, global::Standard.cm @_Last, byte* @_Ptr) {
		return kwr(@_First, @_Last, @_Ptr, (global::Standard.gf*)b);
	}

	/// <summary>
	/// Copies _Last to a local and forwards it, with b reinterpreted as ahi, to kxc, whose result
	/// is returned.
	/// </summary>
	internal static unsafe global::CyPceBlockId* AiwUninitializedMove(global::Standard.aiw* b, global::Standard.ais @_First, global::Standard.ais @_Last, global::CyPceBlockId* @_Ptr) {
		global::Standard.ais _Last2 = @_Last;
		return kxc(@_First, _Last2, @_Ptr, (global::Standard.ahi*)b);
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool PointDataQueryResultIsValid(global::CyPointDataQueryResult* b) {
		return true;
	}

	/// <summary>
	/// Returns true when kze returns true. Only when kze is false is kzf called, and its result
	/// becomes the answer, the same as kze(b) || kzf(b). Any side effects of kzf therefore happen
	/// only in that case.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool CursorIdxIsSet(global::CyPsCursorIdx* b) {
		bool flag;
		bool flag2 = !kze(b);
		if (flag2) {
			flag = kzf(b);
		} else {
			flag = true;
		}
		return (sbyte)(flag ? 1 : 0) != 0;
	}

	/// <summary>
	/// Reads the first 8 bytes of b as a CyPointData pointer, with no null check.
	/// </summary>
	internal static unsafe global::CyPointData* PointDataPtrGet(global::fu* b) {
		return (global::CyPointData*)(*(long*)b);
	}

	/// <summary>
	/// Does the same read as PointDataPtrGet and returns the same value.
	/// </summary>
	internal static unsafe global::CyPointData* PointDataPtrGetConst(global::fu* b) {
		return (global::CyPointData*)(*(long*)b);
	}

	/// <summary>
	/// Passes b to lbj.
	/// </summary>
	internal static unsafe void AjfDestroy(global::Standard.ajf* b) {
		lbj(b);
	}

	/// <summary>
	/// The count is unused and the array is deleted.
	/// </summary>
	internal static unsafe void AjgDeallocate(global::Standard.ajg* b, global::CyPointAddressWithBlockMap* @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	/// <summary>
	/// The count is unused and the array is deleted.
	/// </summary>
	internal static unsafe void AjhDeallocate(global::Standard.ajh* b, global::CyPsCallbackPointDataQuery.LodDataBlock* @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	/// <summary>
	/// A default forward_iterator_tag makes ldb run in its forward-iterator form, with all
	/// iterators passed by value.
	/// </summary>
	internal static unsafe void FtInsertRange(global::Standard.ft* b, global::Standard.ajb @_Where, global::Standard.aja @_First, global::Standard.aja @_Last) {
		global::Standard.forward_iterator_tag _Tag = default(global::Standard.forward_iterator_tag);
		ldb(b, @_Where, @_First, @_Last, _Tag);
	}

	/// <summary>
	/// A default forward_iterator_tag is passed to ldc in the same way as FtInsertRange.
	/// </summary>
	internal static unsafe void FkInsertRange(global::Standard.fk* b, global::Standard.ajd @_Where, global::Standard.ajc @_First, global::Standard.ajc @_Last) {
		global::Standard.forward_iterator_tag _Tag = default(global::Standard.forward_iterator_tag);
		ldc(b, @_Where, @_First, @_Last, _Tag);
	}

	/// <summary>
	/// Forwards the range, with b reinterpreted as ajg, to leq, which FkUninitializedCopy also
	/// calls.
	/// </summary>
	internal static unsafe global::CyPointAddressWithBlockMap* FkUninitializedMove(global::Standard.fk* b, global::Standard.ajc @_First, global::Standard.ajc @_Last, global::CyPointAddressWithBlockMap* @_Ptr) {
		global::Standard.ajc _Last2 = @_Last;
		return leq(@_First, _Last2, @_Ptr, (global::Standard.ajg*)b);
	}

	/// <summary>
	/// Forwards to lep with b as hb. FtUninitializedCopy calls the same lep, so both routes behave
	/// alike.
	/// </summary>
	internal static unsafe global::CyGridCoord* FtUninitializedMove(global::Standard.ft* b, global::Standard.aja @_First, global::Standard.aja @_Last, global::CyGridCoord* @_Ptr) {
		global::Standard.aja _Last2 = @_Last;
		return lep(@_First, _Last2, @_Ptr, (global::Standard.hb*)b);
	}

	/// <summary>
	/// Forwards to lde with b reinterpreted as ajg.
	/// </summary>
	internal static unsafe global::CyPointAddressWithBlockMap* FkUninitializedCopyFromAjd(global::Standard.fk* b, global::Standard.ajd @_First, global::Standard.ajd @_Last, global::CyPointAddressWithBlockMap* @_Ptr) {
		return lde(@_First, @_Last, @_Ptr, (global::Standard.ajg*)b);
	}

	/// <summary>
	/// Forwards to ldg with b reinterpreted as gc.
	/// </summary>
	internal static unsafe global::Pnt3Dbl* PointVectorUninitializedCopy(global::Standard.NativeRecord06* b, global::Standard.cl @_First, global::Standard.cl @_Last, global::Pnt3Dbl* @_Ptr) {
		return ldg(@_First, @_Last, @_Ptr, (global::Standard.gc*)b);
	}

	/// <summary>
	/// Forwards to ldh with b reinterpreted as gj.
	/// </summary>
	internal static unsafe global::Vec3Flt* VectorFltUninitializedCopy(global::Standard.NativeRecord10* b, global::Standard.cq @_First, global::Standard.cq @_Last, global::Vec3Flt* @_Ptr) {
		return ldh(@_First, @_Last, @_Ptr, (global::Standard.gj*)b);
	}

	/// <summary>
	/// Forwards to ldi with b reinterpreted as hb.
	/// </summary>
	internal static unsafe global::CyGridCoord* FtUninitializedCopyFromAjb(global::Standard.ft* b, global::Standard.ajb @_First, global::Standard.ajb @_Last, global::CyGridCoord* @_Ptr) {
		return ldi(@_First, @_Last, @_Ptr, (global::Standard.hb*)b);
	}

	/// <summary>
	/// Follows the same null test and exception cleanup as AhjConstruct: kzp runs only for a
	/// non-null target, and the two-argument delete runs only if kzp throws.
	/// </summary>
	internal static unsafe void AjhConstruct(global::Standard.ajh* b, global::CyPsCallbackPointDataQuery.LodDataBlock* @_Ptr, global::CyPsCallbackPointDataQuery.LodDataBlock* @_Val) {
		global::CyPsCallbackPointDataQuery.LodDataBlock* _Obj;
		void* pObj = (void*)@_Ptr;
		_Obj = @_Ptr;
		bool flag = false;
		try {
			bool flag2 = @_Ptr == null;
			if (flag2) {
				flag = true;
			} else {
				kzp(@_Ptr, @_Val);
				flag = true;
			}
		} finally {
			bool flag3 = !flag;
			if (flag3) {
				delete((void*)_Obj, pObj);
			}
		}
	}

	/// <summary>
	/// Forwards to hdw with b reinterpreted as gc.
	/// </summary>
	internal static unsafe global::Pnt3Dbl* PointVectorUninitializedCopyFromEw(global::Standard.NativeRecord06* b, global::Standard.ew @_First, global::Standard.ew @_Last, global::Pnt3Dbl* @_Ptr) {
		return hdw(@_First, @_Last, @_Ptr, (global::Standard.gc*)b);
	}

	/// <summary>
	/// Forwards to hry with b reinterpreted as gh.
	/// </summary>
	internal static unsafe float* FloatVectorUninitializedCopy(global::Standard.NativeRecord18* b, global::Standard.io @_First, global::Standard.io @_Last, float* @_Ptr) {
		return hry(@_First, @_Last, @_Ptr, (global::Standard.gh*)b);
	}

	/// <summary>
	/// Forwards to hqh with b reinterpreted as gj.
	/// </summary>
	internal static unsafe global::Vec3Flt* VectorFltUninitializedCopyFromIp(global::Standard.NativeRecord10* b, global::Standard.ip @_First, global::Standard.ip @_Last, global::Vec3Flt* @_Ptr) {
		return hqh(@_First, @_Last, @_Ptr, (global::Standard.gj*)b);
	}

	/// <summary>
	/// Forwards to hqi with b reinterpreted as gi.
	/// </summary>
	internal static unsafe global::ImpRgbData* RgbVectorUninitializedCopy(global::Standard.ec* b, global::Standard.jd @_First, global::Standard.jd @_Last, global::ImpRgbData* @_Ptr) {
		return hqi(@_First, @_Last, @_Ptr, (global::Standard.gi*)b);
	}

	/// <summary>
	/// Calls the same lep as FtUninitializedMove, with identical arguments.
	/// </summary>
	internal static unsafe global::CyGridCoord* FtUninitializedCopy(global::Standard.ft* b, global::Standard.aja @_First, global::Standard.aja @_Last, global::CyGridCoord* @_Ptr) {
		return lep(@_First, @_Last, @_Ptr, (global::Standard.hb*)b);
	}

	/// <summary>
	/// Calls the same leq as FkUninitializedMove, with identical arguments.
	/// </summary>
	internal static unsafe global::CyPointAddressWithBlockMap* FkUninitializedCopy(global::Standard.fk* b, global::Standard.ajc @_First, global::Standard.ajc @_Last, global::CyPointAddressWithBlockMap* @_Ptr) {
		return leq(@_First, @_Last, @_Ptr, (global::Standard.ajg*)b);
	}

	/// <summary>
	/// Zeroes the first 8 bytes, so PointDataPtrGet on this object returns null until it is
	/// assigned.
	/// </summary>
	internal static unsafe global::CyPointDataPtr* PointDataPtrInit(global::CyPointDataPtr* b) {
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// The array must have exactly 16 elements. A null array or any other length throws an
	/// ArgumentException with no message. Elements 0,4,8 form the first Vector3D given to
	/// Matrix3x3, 1,5,9 the second and 2,6,10 the third, and 12,13,14 become the translation.
	/// Elements 3,7,11,15 are never read. For example, an identity array with 5,6,7 at positions 12
	/// to 14 gives (1,0,0), (0,1,0), (0,0,1) and translation (5,6,7).
	/// </summary>
	internal static global::SelviZa.LinearAlgebra.Matrix3x4 FromColumnMajorFull(double[] inputArray) {
		bool flag = inputArray != null && inputArray.Length == 16;
		global::SelviZa.LinearAlgebra.Matrix3x4 result;
		if (flag) {
			global::SelviZa.LinearAlgebra.Vector3D translationVector = default(global::SelviZa.LinearAlgebra.Vector3D);
			// The local named column holds elements 2,6,10 and is passed last, while column3 holds
			// 0,4,8 and is passed first. The argument order, not the local names, decides where
			// each goes.
			global::SelviZa.LinearAlgebra.Vector3D column = new global::SelviZa.LinearAlgebra.Vector3D(inputArray[2], inputArray[6], inputArray[10]);
			global::SelviZa.LinearAlgebra.Vector3D column2 = new global::SelviZa.LinearAlgebra.Vector3D(inputArray[1], inputArray[5], inputArray[9]);
			global::SelviZa.LinearAlgebra.Vector3D column3 = new global::SelviZa.LinearAlgebra.Vector3D(inputArray[0], inputArray[4], inputArray[8]);
			global::SelviZa.LinearAlgebra.Matrix3x3 m = new global::SelviZa.LinearAlgebra.Matrix3x3(column3, column2, column);
			translationVector = new global::SelviZa.LinearAlgebra.Vector3D(inputArray[12], inputArray[13], inputArray[14]);
			result = new global::SelviZa.LinearAlgebra.Matrix3x4(m, translationVector);
		} else {
			throw new global::System.ArgumentException();
		}
		return result;
	}

	/// <summary>
	/// Passes the raw 64-bit value stored in _0 to ikn, with b treated as fu, and returns b for
	/// chaining.
	/// </summary>
	internal static unsafe global::CyPointDataPtr* PointDataPtrAssign(global::CyPointDataPtr* b, global::CyPointDataPtr* _0) {
		ikn((global::fu*)b, *(long*)_0);
		return b;
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool CompareBlockIds(global::CyPceBlockId* left, global::CyPceBlockId* right) {
		return lfg((global::Standard.NativeRecord24*)left, (global::Standard.NativeRecord24*)right);
	}

	/// <summary>
	/// maxDisplay is passed as the first constructor argument and maxLoad as the second, the
	/// reverse of this method's parameter order. The fixed values 2.0 and 0 follow.
	/// </summary>
	internal static global::SelviZa.PointCloudEngine.PointClouds.Visualization.IVisualizationConstraints BuildConstraints(int maxLoad, int maxDisplay) {
		return new global::SelviZa.PointCloudEngine.Codecs.Pcs.Client.PcsVisualizationConstraints(maxDisplay, maxLoad, 2.0, 0);
	}

	/// <summary>
	/// Reinterprets the ajw address as ab and passes it to lyb.
	/// </summary>
	internal static unsafe void AjwDestroy(global::Standard.ajw* b) {
		lyb((global::Standard.ab*)b);
	}

	/// <summary>
	/// Passes b to lfv.
	/// </summary>
	internal static unsafe void AjvDestroy(global::Standard.ajv* b) {
		lfv(b);
	}

	/// <summary>
	/// The count is unused and the object is deleted.
	/// </summary>
	internal static unsafe void AjxDeallocate(global::Standard.ajx* b, global::ATL.cf* @_Ptr, ulong __unnamed001) {
		delete((void*)@_Ptr);
	}

	/// <summary>
	/// Follows the same null test and exception cleanup as AhjConstruct, with lrk doing the
	/// construction.
	/// </summary>
	internal static unsafe void AjxConstruct(global::Standard.ajx* b, global::ATL.cf* @_Ptr, global::ATL.cf* @_Val) {
		global::ATL.cf* _Obj;
		void* pObj = (void*)@_Ptr;
		_Obj = @_Ptr;
		bool flag = false;
		try {
			bool flag2 = @_Ptr == null;
			if (flag2) {
				flag = true;
			} else {
				lrk(@_Ptr, @_Val);
				flag = true;
			}
		} finally {
			bool flag3 = !flag;
			if (flag3) {
				delete((void*)_Obj, pObj);
			}
		}
	}

	/// <summary>
	/// Forwards to the C runtime _time64, which returns the current time as a count of seconds and
	/// also stores it through _Time when that pointer is non-null.
	/// </summary>
	internal static unsafe long GetTime64(long* _Time) {
		return _time64(_Time);
	}

	/// <summary>
	/// Passes the address of lgo to _atexit_m as a parameterless unmanaged function pointer, so lgo
	/// is registered to run at exit.
	/// </summary>
	internal static unsafe void RegisterExitHandler() {
		_atexit_m((delegate* <void>)(&lgo));
	}

	/// <summary>
	/// Reads the interface pointer stored in b's first 8 bytes. When it is zero, _com_issue_error
	/// is called with a fixed HRESULT. A non-zero pointer is returned as is, with no reference
	/// count change here.
	/// </summary>
	internal static unsafe global::MSXML2.IXMLDOMAttribute* AttributePointerGetChecked(global::HandleRecordZ* b) {
		ulong num = (ulong)(*(long*)b);
		bool flag = num == 0uL;
		if (flag) {
			_com_issue_error(-2147467261);
		}
		return (global::MSXML2.IXMLDOMAttribute*)num;
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool AttributePointerIsNull(global::HandleRecordZ* b, int @null) {
		bool flag = @null != 0;
		if (flag) {
			_com_issue_error(-2147467261);
		}
		return (sbyte)(*(long*)b == 0L ? 1 : 0) != 0;
	}

	/// <summary>
	/// This is a raw read with no zero check, unlike FragmentPointerGetChecked.
	/// </summary>
	internal static unsafe global::MSXML2.IXMLDOMText* TextPointerGet(global::HandleRecordAaa* b) {
		return (global::MSXML2.IXMLDOMText*)(*(long*)b);
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool HandleRecordUIsNull(global::HandleRecordU* b, int @null) {
		bool flag = @null != 0;
		if (flag) {
			_com_issue_error(-2147467261);
		}
		return (sbyte)(*(long*)b == 0L ? 1 : 0) != 0;
	}

	/// <summary>
	/// This is a raw read; a zero slot is returned as null.
	/// </summary>
	internal static unsafe global::MSXML2.IXMLDOMDocumentFragment* FragmentPointerGet(global::HandleRecordAab* b) {
		return (global::MSXML2.IXMLDOMDocumentFragment*)(*(long*)b);
	}

	/// <summary>
	/// Uses the same zero check and _com_issue_error call as AttributePointerGetChecked.
	/// </summary>
	internal static unsafe global::MSXML2.IXMLDOMDocumentFragment* FragmentPointerGetChecked(global::HandleRecordAab* b) {
		ulong num = (ulong)(*(long*)b);
		bool flag = num == 0uL;
		if (flag) {
			_com_issue_error(-2147467261);
		}
		return (global::MSXML2.IXMLDOMDocumentFragment*)num;
	}

	/// <summary>
	/// Passes b to lhx.
	/// </summary>
	internal static unsafe void AkfDestroy(global::Standard.akf* b) {
		lhx(b);
	}

	/// <summary>
	/// Calls VariantClear on the wrapped VARIANT in place.
	/// </summary>
	internal static unsafe void ClearVariant(global::ATL.CComVariant* b) {
		VariantClear((tagVARIANT*)b);
	}

	/// <summary>
	/// Passes the stored BSTR value to SysFreeString. The slot is not zeroed here, so it still
	/// holds the freed value afterward.
	/// </summary>
	internal static unsafe void FreeBstr(global::ATL.CComBSTR* b) {
		SysFreeString(*(long*)b);
	}

	/// <summary>
	/// Always runs lip on the object first. Bit 0 of __flags then decides whether the memory is
	/// also deleted: flags 1 or 3 run lip and then delete, while 0 or 2 run only lip. b is returned
	/// either way, but after deletion it must not be dereferenced.
	/// </summary>
	internal static unsafe void* WriterInnerDelete(global::CyPcsWriter.WriterInner* b, uint __flags) {
		lip(b);
		bool flag = ((__flags & 1U) != 0U);
		if (flag) {
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Delegates to PropertyWriterRootReset, so assigning the same reference does nothing and a
	/// different one disposes the old target. Returns _0 for chaining.
	/// </summary>
	internal static unsafe global::msclr.akn* PropertyWriterRootAssign(global::msclr.akn* _0, global::SelviZa.ApiFramework.Properties.MutableTypes.IRPropertyWriter _right) {
		PropertyWriterRootReset(_0, _right);
		return _0;
	}

	/// <summary>
	/// Rebuilds the handle from the slot and casts its Target. A null target returns null, and a
	/// target of another type throws InvalidCastException.
	/// </summary>
	internal static unsafe global::SelviZa.ApiFramework.Properties.MutableTypes.IRPropertyWriter PropertyWriterRootGet(global::msclr.akn* b) {
		nint ptr = new global::System.IntPtr(*(long*)b);
		global::System.Runtime.InteropServices.GCHandle gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		return (global::SelviZa.ApiFramework.Properties.MutableTypes.IRPropertyWriter)gchandle.Target;
	}

	/// <summary>
	/// Delegates to BinaryWriterRootReset and returns _0.
	/// </summary>
	internal static unsafe global::msclr.ako* BinaryWriterRootAssign(global::msclr.ako* _0, global::System.IO.BinaryWriter _right) {
		BinaryWriterRootReset(_0, _right);
		return _0;
	}

	/// <summary>
	/// Casts the handle target to BinaryWriter; a null target gives null.
	/// </summary>
	internal static unsafe global::System.IO.BinaryWriter BinaryWriterRootGet(global::msclr.ako* b) {
		nint ptr = new global::System.IntPtr(*(long*)b);
		global::System.Runtime.InteropServices.GCHandle gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		return (global::System.IO.BinaryWriter)gchandle.Target;
	}

	/// <summary>
	/// Returns one of the two msclr._detail_class strings depending only on whether the handle
	/// target is non-null. Nothing is disposed or changed.
	/// </summary>
	internal static unsafe string BinaryWriterRootToBool(global::msclr.ako* b) {
		nint ptr = new global::System.IntPtr(*(long*)b);
		global::System.Runtime.InteropServices.GCHandle gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		bool flag = gchandle.Target != null;
		string result;
		if (flag) {
			result = msclr._detail_class._safe_true;
		} else {
			result = msclr._detail_class._safe_false;
		}
		return result;
	}

	/// <summary>
	/// Frees the GCHandle in an akp slot and zeroes the slot.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThroughAttribute]
	internal static unsafe void FreeAkpHandle(global::akp* @__unnamed000) {
		nint ptr = new global::System.IntPtr(*(long*)@__unnamed000);
		global::System.Runtime.InteropServices.GCHandle gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		gchandle.Free();
		*(long*)@__unnamed000 = 0L;
	}

	[global::System.Diagnostics.DebuggerStepThroughAttribute]
	internal static unsafe global::akp* ByteArrayRootAssign(global::akp* _0, byte[] t) {
		nint ptr = new global::System.IntPtr(*(long*)_0);
		global::System.Runtime.InteropServices.GCHandle gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		gchandle.Target = t;
		return _0;
	}

	/// <summary>
	/// Casts the handle target to byte[]; a null target gives null.
	/// </summary>
	internal static unsafe byte[] ByteArrayRootGet(global::akp* b) {
		nint ptr = new global::System.IntPtr(*(long*)b);
		global::System.Runtime.InteropServices.GCHandle gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		return (byte[])gchandle.Target;
	}

	/// <summary>
	/// Frees the handle in an akq slot and zeroes the slot.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThroughAttribute]
	internal static unsafe void FreeAkqHandle(global::akq* @__unnamed000) {
		nint ptr = new global::System.IntPtr(*(long*)@__unnamed000);
		global::System.Runtime.InteropServices.GCHandle gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		gchandle.Free();
		*(long*)@__unnamed000 = 0L;
	}

	/// <summary>
	/// Frees the handle in an akr slot and zeroes the slot.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThroughAttribute]
	internal static unsafe void FreeAkrHandle(global::akr* @__unnamed000) {
		nint ptr = new global::System.IntPtr(*(long*)@__unnamed000);
		global::System.Runtime.InteropServices.GCHandle gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		gchandle.Free();
		*(long*)@__unnamed000 = 0L;
	}

	/// <summary>
	/// Follows the same steps as ResetPceUrlCacheRoot: nothing happens for the same reference,
	/// otherwise a non-null old target is disposed and the handle is retargeted in place.
	/// </summary>
	internal static unsafe void PropertyWriterRootReset(global::msclr.akn* b, global::SelviZa.ApiFramework.Properties.MutableTypes.IRPropertyWriter _new_ptr) {
		nint ptr;
		System.Runtime.InteropServices.GCHandle gchandle;
		nint ptr2;
		System.Runtime.InteropServices.GCHandle gchandle2;
		System.IDisposable dispose;
		nint ptr3;
		System.Runtime.InteropServices.GCHandle gchandle3;
		nint ptr4 = new global::System.IntPtr(*(long*)b);
		gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr4;
		bool flag = gchandle.Target != (object)_new_ptr;
		if (flag) {
			ptr = new global::System.IntPtr(*(long*)b);
			gchandle2 = (global::System.Runtime.InteropServices.GCHandle)ptr;
			bool flag2 = gchandle2.Target != null;
			if (flag2) {
				ptr2 = new global::System.IntPtr(*(long*)b);
				gchandle2 = (global::System.Runtime.InteropServices.GCHandle)ptr2;
				// This is a direct cast, so a non-null old target that is not IDisposable throws
				// InvalidCastException here. Because retargeting comes later, the handle then
				// still holds the old target.
				dispose = (System.IDisposable)gchandle2.Target;
				bool flag3 = dispose != null;
				if (flag3) {
					dispose.Dispose();
				}
			}
			ptr3 = new global::System.IntPtr(*(long*)b);
			gchandle3 = (global::System.Runtime.InteropServices.GCHandle)ptr3;
			gchandle3.Target = (object)_new_ptr;
		}
	}

	/// <summary>
	/// Follows the same steps as PropertyWriterRootReset, here for a BinaryWriter target.
	/// </summary>
	internal static unsafe void BinaryWriterRootReset(global::msclr.ako* b, global::System.IO.BinaryWriter _new_ptr) {
		nint ptr;
		System.Runtime.InteropServices.GCHandle gchandle;
		nint ptr2;
		System.Runtime.InteropServices.GCHandle gchandle2;
		System.IDisposable dispose;
		nint ptr3;
		System.Runtime.InteropServices.GCHandle gchandle3;
		nint ptr4 = new global::System.IntPtr(*(long*)b);
		gchandle = (global::System.Runtime.InteropServices.GCHandle)ptr4;
		bool flag = gchandle.Target != (object)_new_ptr;
		if (flag) {
			ptr = new global::System.IntPtr(*(long*)b);
			gchandle2 = (global::System.Runtime.InteropServices.GCHandle)ptr;
			bool flag2 = gchandle2.Target != null;
			if (flag2) {
				ptr2 = new global::System.IntPtr(*(long*)b);
				gchandle2 = (global::System.Runtime.InteropServices.GCHandle)ptr2;
				dispose = (System.IDisposable)gchandle2.Target;
				bool flag3 = dispose != null;
				if (flag3) {
					dispose.Dispose();
				}
			}
			ptr3 = new global::System.IntPtr(*(long*)b);
			gchandle3 = (global::System.Runtime.InteropServices.GCHandle)ptr3;
			gchandle3.Target = (object)_new_ptr;
		}
	}

	/// <summary>
	/// Writes 298 into the first two bytes as a 16-bit value and leaves the rest of the ImpClassId
	/// unchanged.
	/// </summary>
	internal static unsafe global::ImpClassId* ClassIdInit(global::ImpClassId* b) {
		*(short*)b = 298;
		return b;
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool Powerof2(double size)
{
    if (size < 1.0)
    {
        double num = 1.0;
        // num is halved sixteen times, from 0.5 down to 2^-16, and the loop stops at the first num
        // that is not above size. For example, 0.25 matches at the second step, and 0.3 fails
        // there because 0.3 > 0.25. Zero, negative values and sizes below 2^-16 fall through to
        // false.
        for (int i = 0; i < 16; i++)
        {
            num *= 0.5;
            if (size == num)
            {
                return true;
            }
            else if (size > num)
            {
                return false;
            }
        }
        return false;
    }
    // For sizes of 1 or more, the integer part comes from a truncating cast, and the leftover
    // fraction must be within 1e-12. So 4.0000000000001 counts as 4 and returns true, while 4.5
    // returns false.
    uint num2 = (uint)size;
    double num3 = size - (double)num2;
    if (((num3 > 0.0) ? num3 : (-num3)) > 1E-12)
    {
        return false;
    }
    // Compares against 1, 2, 4 and so on up to 2^31, stopping as soon as a power exceeds the
    // value. For example, 8 matches at j=3, 6 fails at j=3 because 6 < 8, and 1.0 matches at j=0.
    for (int j = 0; j < 32; j++)
    {
        uint num4 = 1U << j;
        if (num2 == num4)
        {
            return true;
        }
        if (num2 < num4)
        {
            return false;
        }
    }
    return false;
}

	/// <summary>
	/// Passes value and true to mhw, then returns b so initialization can be chained.
	/// </summary>
	internal static unsafe global::ImpIPAddr* IPAddrInit(global::ImpIPAddr* b, int value) {
		mhw(b, value, true);
		return b;
	}
}
