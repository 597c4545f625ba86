/*
 * Declares the coclass wrapper that implements VELNONORScanAnglesIf, IFAROScanAnglesIf and
 * IiQLicensedInterfaceIf; creating it asks COM for the object registered under its Guid. Every
 * member is extern with InternalCall, so the runtime forwards each call to that COM object, and
 * FLicensed marks the class as licensed.
 */
namespace IQOPENLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("40081069-B228-4580-AD1E-E29A602AC46F")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed)]
    [ComImport()]
    public class VELNONORScanAnglesIfClass : VELNONORScanAnglesIf, IFAROScanAnglesIf, IiQLicensedInterfaceIf
    {
        
        /// <summary>
        /// Implemented explicitly, so License can be reached only through an IFAROScanAnglesIf
        /// reference and not on the class type.
        /// </summary>
        extern string IFAROScanAnglesIf.License
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool getHorizontalAngles([In()] int col, out double start, out double delta);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool getVerticalAngles([In()] int col, out double top, out double delta);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool getHorizontalIndices([In()] int col, out double start, out double delta);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool getHorizontalAngle(
            [In()] int row, 
            [In()] int col, 
            out double phi);
    }
}
