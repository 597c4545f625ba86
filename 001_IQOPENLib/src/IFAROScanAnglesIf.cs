/*
 * Declares a COM dual interface for reading scan angle parameters: a start or top value with a
 * step for each column, horizontal index values for each column, and one horizontal angle for each
 * row and column cell. Each method returns a bool and hands its numbers back through out
 * parameters, and the interface inherits the licensing contract of IiQLicensedInterfaceIf.
 */
namespace IQOPENLib
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// With ComImport and this Guid the runtime supplies no code of its own; calls go to the COM
    /// object that answers to this interface id, either through the vtable or through IDispatch
    /// using the DispId values.
    /// </summary>
    [ComImport()]
    [TypeLibType(((TypeLibTypeFlags)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
    [Guid("19B43B35-D74E-470B-810E-0D3281433355")]
    public interface IFAROScanAnglesIf : IiQLicensedInterfaceIf
    {
        
        [DispId(1024)]
        new string License
        {
            [DispId(1024)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1024)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        ///getHorizontalAngles(int col) -> (double_start, double_delta)
        /// </summary>
        [DispId(1)]
        bool getHorizontalAngles(
            [In()] int col, 
            [Out()] out double start, 
            [Out()] out double delta);
        
        /// <summary>
        ///getVerticalAngles(int col) -> (double_top, double_delta)
        /// </summary>
        [DispId(2)]
        bool getVerticalAngles(
            [In()] int col, 
            [Out()] out double top, 
            [Out()] out double delta);
        
        /// <summary>
        ///getHorizontalIndices(int col) -> (double_start, double_delta)
        /// </summary>
        [DispId(4)]
        bool getHorizontalIndices(
            [In()] int col, 
            [Out()] out double start, 
            [Out()] out double delta);
        
        /// <summary>
        ///getHorizontalAngle(int row,int col) -> (double_phi)
        /// </summary>
        [DispId(5)]
        bool getHorizontalAngle(
            [In()] int row, 
            [In()] int col, 
            [Out()] out double phi);
    }
}
