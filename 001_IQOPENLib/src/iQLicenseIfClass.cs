/*
 * Declares a creatable, licensed COM coclass whose only managed member is the License property of
 * IiQLicenseIf, reached through that interface. It is the kind of object that
 * iQLicenseManagerIfClass.getLicense hands back as IiQLicenseIf. Unlike iQLibIfClass, it does not
 * declare FAggregatable.
 */
namespace IQOPENLib
{


	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((global::System.Int16)(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FLicensed))]
	[global::System.Runtime.InteropServices.GuidAttribute("76EEB05F-545B-441F-A5DE-3C58AEFA4FC7")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	public class iQLicenseIfClass : IiQLicensedInterfaceIf, iQLicenseIf, IiQLicenseIf
	{
		/// <summary>
		/// Explicit implementation: the property is reachable only through an IiQLicenseIf
		/// reference. The value crosses as a BSTR in both directions.
		/// </summary>
		extern string IiQLicenseIf.License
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
