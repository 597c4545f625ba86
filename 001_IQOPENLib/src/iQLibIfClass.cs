/*
 * Wraps a COM coclass as a managed class whose members are all extern InternalCall stubs, so the
 * runtime forwards every call to the native object. The object is created from the CLSID in the
 * GuidAttribute. The stubs cover loading and saving files, reading scan grids point by point or in
 * blocks, and walking an object tree through IiQObjectIf handles. They also cover licensing,
 * exception messages, logging and automation messages or triggers keyed by time. String arguments
 * cross as BSTRs, and int results come back to the caller without any check on the managed side.
 */
namespace IQOPENLib
{


	/// <summary>
	/// The GUID is the CLSID that ComImport uses to create the native object when this class is
	/// constructed with new. FCanCreate marks the coclass as creatable and FLicensed marks it as
	/// licensed. FAggregatable marks it as able to be aggregated, which the other coclasses here do
	/// not declare. ClassInterfaceType.None means no class interface is generated, so clients reach
	/// the members through the interfaces listed on the class.
	/// </summary>
	[global::System.Runtime.InteropServices.GuidAttribute("EAC3C8B5-1D3F-48FB-A96F-97D90B726C53")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((global::System.Int16)(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FLicensed | global::System.Runtime.InteropServices.TypeLibTypeFlags.FAggregatable))]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	public class iQLibIfClass : IiQLicensedInterfaceIf, iQLibIf, IiQLibIf
	{
		/// <summary>
		/// Implemented explicitly for IiQLibIf, so License is not a public member of the class. It
		/// can only be read or written through a reference typed as IiQLibIf.
		/// </summary>
		extern string IiQLibIf.License
		{
			// The native getter returns a BSTR, which the marshaler turns into a managed string.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			// The value is marshaled in only, as a BSTR. Nothing is copied back to the caller
			// after the call.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			[param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The file name goes to native code as a BSTR. The int result is handed back unchanged, so
		/// callers must inspect it themselves.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int load([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);

		/// <summary>
		/// Takes no arguments; which file it writes to is held in the native object's state. saveAs
		/// differs only in passing an explicit target name.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int save();

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int saveAs([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);

		/// <summary>
		/// The attribute id goes in and the content comes back through the out BSTR parameter. The
		/// content is separate from the int return value, so both must be read.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getAttribute([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string id, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string content);

		/// <summary>
		/// Both id and content are in-only BSTRs. This is the writing counterpart of getAttribute,
		/// using the same id strings.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int setAttribute([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string id, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string content);

		/// <summary>
		/// The count returned here is the natural bound for the int scan argument that the later
		/// scan methods take. No range check on that argument is done on the managed side.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getNumScans();

		/// <summary>
		/// getScanLoadState, loadScan and unloadScan all take the same scan index and return an
		/// int. The caller can query the state and then load or unload a scan explicitly.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getScanLoadState([global::System.Runtime.InteropServices.InAttribute()] int scan);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int loadScan([global::System.Runtime.InteropServices.InAttribute()] int scan);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int unloadScan([global::System.Runtime.InteropServices.InAttribute()] int scan);

		/// <summary>
		/// Rows and columns are fetched per scan. They are the bounds for the row and col arguments
		/// of getScanPoint, getAutomationTimeOfScanPoint and the block readers.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getScanNumRows([global::System.Runtime.InteropServices.InAttribute()] int scan);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getScanNumCols([global::System.Runtime.InteropServices.InAttribute()] int scan);

		/// <summary>
		/// Reads one point of the scan's row/col grid. It returns three doubles and an int through
		/// separate out parameters, so reading a whole scan this way costs one native call per
		/// point.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getScanPoint([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] int row, [global::System.Runtime.InteropServices.InAttribute()] int col, out double x, out double y, out double z, out int refl);

		/// <summary>
		/// Returns the scan's position as three out doubles.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getScanPosition([global::System.Runtime.InteropServices.InAttribute()] int scan, out double x, out double y, out double z);

		/// <summary>
		/// Returns three out doubles plus a separate angle. The call fills four values, not three.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getScanOrientation([global::System.Runtime.InteropServices.InAttribute()] int scan, out double x, out double y, out double z, out double angle);

		/// <summary>
		/// getCalibVersion and setCalibVersion form a per-scan get/set pair over an int value.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getCalibVersion([global::System.Runtime.InteropServices.InAttribute()] int scan);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int setCalibVersion([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] int n);

		/// <summary>
		/// Returns an IiQObjectIf interface handle, the entry point into the object tree. The tree
		/// is walked with getChild and getParent on iQObjectIfClass.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQObjectIf getRootObject();

		/// <summary>
		/// Returns an IiQObjectIf for a scan chosen by index, so the caller does not have to walk
		/// the tree down from getRootObject.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQObjectIf getScanObject([global::System.Runtime.InteropServices.InAttribute()] int scanNb);

		/// <summary>
		/// Takes an input file, a stream name and an output file, all as BSTRs. It works on files
		/// named by path rather than on the loaded document.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int extractStream([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileIn, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string stream, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileOut);

		/// <summary>
		/// Takes a start row and col and a row count. The results are declared as a single out
		/// double and a single out int, so through this signature the caller receives one scalar
		/// per parameter.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getXYZScanPoints([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] int row, [global::System.Runtime.InteropServices.InAttribute()] int col, [global::System.Runtime.InteropServices.InAttribute()] int numRows, out double pos, out int reflections);

		/// <summary>
		/// Same argument layout as getXYZScanPoints, with the positions returned in polar form.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getPolarScanPoints([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] int row, [global::System.Runtime.InteropServices.InAttribute()] int col, [global::System.Runtime.InteropServices.InAttribute()] int numRows, out double pos, out int reflections);

		/// <summary>
		/// Takes a file, a stream name and new content as BSTRs. It is the writing counterpart of
		/// extractStream.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int setStream([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sfile, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string stream, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newPart);

		/// <summary>
		/// Both version getters return BSTRs as managed strings, with no int status value.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string getLibVersion();

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string getSocketVersion();

		/// <summary>
		/// setMinimizeMemoryDemand and setFirstLoadFilter return void and take an int flag. They
		/// hand back no status, so a caller cannot read back whether the setting took effect.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setMinimizeMemoryDemand([global::System.Runtime.InteropServices.InAttribute()] int flag);

		/// <summary>
		/// Takes a product name and a major version number. It returns an IiQLicenseManagerIf
		/// handle, whose members are declared in iQLicenseManagerIfClass.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQLicenseManagerIf getLicenseManager([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string product, [global::System.Runtime.InteropServices.InAttribute()] int versMajor);

		/// <summary>
		/// Returns the attribute as an interface object, unlike getAttribute, which copies its
		/// content into a string.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQAttributeIf getAttributeIf([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string id);

		/// <summary>
		/// The index is bounded by getNumberExceptions. The message comes back as a BSTR rather
		/// than through an int status.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string getExceptionMsg([global::System.Runtime.InteropServices.InAttribute()] int index);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getNumberExceptions();

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQObjectIf getObject([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string id);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQSelectionBorderIf getSelectionBorderIf();

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQObjectIf createObject([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string objType);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getXYZScanPoints2([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] int row, [global::System.Runtime.InteropServices.InAttribute()] int col, [global::System.Runtime.InteropServices.InAttribute()] int numRows, out global::System.Array pos, out global::System.Array reflections);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getPolarScanPoints2([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] int row, [global::System.Runtime.InteropServices.InAttribute()] int col, [global::System.Runtime.InteropServices.InAttribute()] int numRows, out global::System.Array pos, out global::System.Array reflections);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IFAROScanAnglesIf getScanAnglesIf([global::System.Runtime.InteropServices.InAttribute()] int scanNb);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setFirstLoadFilter([global::System.Runtime.InteropServices.InAttribute()] int flag);

		/// <summary>
		/// Pairs with getNumberExceptions and getExceptionMsg. It lets a caller empty the stored
		/// messages, so a later count reflects only what happened after this call.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int clearExceptions();

		/// <summary>
		/// Takes a path and an int level. disableLogFile takes no arguments, so there is a single
		/// log target that it turns off.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int enableLogFile([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, [global::System.Runtime.InteropServices.InAttribute()] int log_level);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int disableLogFile();

		/// <summary>
		/// Gives the number of automation messages for one scan. That number bounds messageNr in
		/// getAutomationMessage.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getNumAutomationMessages([global::System.Runtime.InteropServices.InAttribute()] int scan);

		/// <summary>
		/// Each message returns an unsigned 64-bit time, a 32-bit id and two 32-bit data halves,
		/// all through out parameters.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getAutomationMessage([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] int messageNr, out ulong atime, out uint canId, out uint dataHigh, out uint dataLow);

		/// <summary>
		/// getPreviousAutomationMessage and getNextAutomationMessage take a 64-bit time and return
		/// an int, so they search by time rather than by index.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getPreviousAutomationMessage([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] ulong atime);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getNextAutomationMessage([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] ulong atime);

		/// <summary>
		/// This is the trigger counterpart of the message methods. There is a count, a time per
		/// trigger number, and previous or next searches from a given time.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getNumAutomationTriggers([global::System.Runtime.InteropServices.InAttribute()] int scan);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getAutomationTriggerTime([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] int triggerNr, out ulong atime);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getPreviousAutomationTrigger([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] ulong atime);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getNextAutomationTrigger([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] ulong atime);

		/// <summary>
		/// Maps a 64-bit automation time to a grid row and col. getAutomationTimeOfScanPoint maps
		/// the other way, so the two calls can convert between time and grid positions.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getNearestScanPointFromAutomationTime([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] ulong atime, out int row, out int col);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getAutomationTimeOfScanPoint([global::System.Runtime.InteropServices.InAttribute()] int scan, [global::System.Runtime.InteropServices.InAttribute()] int row, [global::System.Runtime.InteropServices.InAttribute()] int col, out ulong atime);
	}
}
