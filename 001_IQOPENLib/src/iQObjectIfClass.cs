/*
 * Forwards calls on one node of the native object tree to a COM object, through extern
 * InternalCall stubs only. A node has a name, a parent and numbered children. It has attributes
 * read as strings or as attribute interfaces, and type tests that gate access to scan-, fit- or
 * sphere-specific interfaces. Nodes returned by getChild, getParent, createChild or
 * iQLibIfClass.getRootObject are IiQObjectIf handles, so traversal stays on the COM side. Events
 * come through _IiQObjectIfEvents.
 */
namespace IQOPENLib
{


	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((global::System.Int16)(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FLicensed))]
	[global::System.Runtime.InteropServices.GuidAttribute("86A98BF5-3ACE-4C23-B863-7EB416393F2F")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IQOPENLib._IiQObjectIfEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	public class iQObjectIfClass : IiQLicensedInterfaceIf, iQObjectIf, _IiQObjectIfEvents_Event, IiQObjectIf
	{
		/// <summary>
		/// Explicit implementation, so License is reachable only via an IiQObjectIf reference.
		/// </summary>
		extern string IiQObjectIf.License
		{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			[param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// getName returns a BSTR directly, while setName returns an int result. Renaming therefore
		/// needs its return value checked, but reading does not.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string getName();

		/// <summary>
		/// getNumChildren gives the bound for childNb in getChild. The index is passed as is, with
		/// no managed range check.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getNumChildren();

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQObjectIf getChild([global::System.Runtime.InteropServices.InAttribute()] int childNb);

		/// <summary>
		/// Returns the parent as an IiQObjectIf, which lets a caller walk up the tree from a node
		/// obtained with getChild or getScanObject.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQObjectIf getParent();

		/// <summary>
		/// Only a count is exposed here. Attribute values are read by id through getAttribute or
		/// getAttributeIf, not by position.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getNumAttributes();

		/// <summary>
		/// isScanObj and getScanObjSpecificIf form a test-and-get pair. Each returns its own type
		/// through a separate call, so the caller chooses whether to check first.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQScanObjIf getScanObjSpecificIf();

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool isScanObj();

		/// <summary>
		/// isFitObj and getFitObjSpecificIf form the fit-object counterpart of the scan
		/// test-and-get pair.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool isFitObj();

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQFitObjIf getFitObjSpecificIf();

		/// <summary>
		/// hasActiveFitObjIf is the matching test. The active fit object comes back as a general
		/// IiQObjectIf node rather than as IiQFitObjIf.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQObjectIf getActiveFitObjIf();

		/// <summary>
		/// Same shape as iQLibIfClass.getAttribute, but applied to this node: an id goes in and the
		/// content comes back through the out BSTR.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getAttribute([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string id, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string content);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int setAttribute([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string id, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string content);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool hasActiveFitObjIf();

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int setName([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string objName);

		/// <summary>
		/// isSphereObj and getSphereObjSpecificIf form the sphere counterpart of the scan and fit
		/// pairs.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQSphereObjIf getSphereObjSpecificIf();

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool isSphereObj();

		/// <summary>
		/// Creates a child node from a type and a name. It hands the new node back through the out
		/// interface parameter, separately from the int result.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int createChild([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string objType, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string objName, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IiQObjectIf childObject);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQAttributeIf getAttributeIf([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string id);

		/// <summary>
		/// Takes another node plus two int selectors for mode and categories. Both selectors are
		/// passed through without validation.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int compareAttributes([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IiQObjectIf obj, [global::System.Runtime.InteropServices.InAttribute()] int compareMode, [global::System.Runtime.InteropServices.InAttribute()] int compareCategories);

		/// <summary>
		/// Tests the node against a class name passed as a BSTR and returns a bool.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool isKindOf([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ClassName);
	}
}
