/*
 * Forwards license-manager calls to a native COM object created from the class's GUID. Every
 * member is an extern InternalCall stub. The manager holds a list of licenses that callers count,
 * fetch by number, add from a string or delete by number. It also checks a product and major
 * version against a security level, and reports and resets trust. It raises events through the
 * _IiQLicenseManagerIfEvents source interface. Instances can also be obtained from
 * iQLibIfClass.getLicenseManager.
 */
namespace IQOPENLib
{


	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((global::System.Int16)(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FLicensed))]
	[global::System.Runtime.InteropServices.GuidAttribute("A853878A-D613-4B14-AABE-61A1334ECE9E")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IQOPENLib._IiQLicenseManagerIfEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	public class iQLicenseManagerIfClass : IiQLicensedInterfaceIf, iQLicenseManagerIf, _IiQLicenseManagerIfEvents_Event, IiQLicenseManagerIf
	{
		/// <summary>
		/// Explicit implementation, so License is only reachable through an IiQLicenseManagerIf
		/// reference.
		/// </summary>
		extern string IiQLicenseManagerIf.License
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
		/// The product and version mirror the arguments of iQLibIfClass.getLicenseManager, with an
		/// extra security level. The int result and the out info value are separate outputs, and
		/// both are returned unchanged.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int check([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string product, [global::System.Runtime.InteropServices.InAttribute()] int versMajor, [global::System.Runtime.InteropServices.InAttribute()] int secLevel, out int info);

		/// <summary>
		/// The count bounds licNo for getLicense and deleteLicense. After addLicense or
		/// deleteLicense, numbering may shift, so fetch the count again rather than caching it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int getNumLicenses();

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IiQLicenseIf getLicense([global::System.Runtime.InteropServices.InAttribute()] int licNo);

		/// <summary>
		/// Takes the license as a BSTR string; the managed side does not check its format.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int addLicense([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string licStr);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int deleteLicense([global::System.Runtime.InteropServices.InAttribute()] int licNo);

		/// <summary>
		/// checkTrust, getTrustInfo and resetTrust are a separate trio from the license list.
		/// resetTrust takes its input as a string.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int checkTrust();

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string getTrustInfo();

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int resetTrust([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string trustStr);
	}
}
