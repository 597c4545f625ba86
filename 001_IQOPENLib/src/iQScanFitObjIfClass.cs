/*
 * Declares a creatable, licensed COM coclass with event source _IiQScanFitObjIfEvents. Its only
 * managed member is the License property of IiQScanFitObjIf, implemented as an extern InternalCall
 * stub.
 */
namespace IQOPENLib
{


	[global::System.Runtime.InteropServices.GuidAttribute("CD23CBA4-BCBE-4CEA-91E4-5815D1E4CB19")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IQOPENLib._IiQScanFitObjIfEvents\0\0")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((global::System.Int16)(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FLicensed))]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	public class iQScanFitObjIfClass : IiQLicensedInterfaceIf, iQScanFitObjIf, _IiQScanFitObjIfEvents_Event, IiQScanFitObjIf
	{
		/// <summary>
		/// Explicit implementation, so License is reachable only through an IiQScanFitObjIf
		/// reference. The value crosses as a BSTR in both directions.
		/// </summary>
		extern string IiQScanFitObjIf.License
		{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			[param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
	}
}
