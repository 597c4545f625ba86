namespace IQOPENLib
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// This class provides sink support for the _IiQScanFitObjIfEvents source interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IiQScanFitObjIfEvents_SinkHelper : _IiQScanFitObjIfEvents
    {
        
        /// <summary>
        /// Cookie returned when this sink is advised on the connection point; it is needed to
        /// unadvise, and 0 means not connected.
        /// </summary>
        public int m_dwCookie = 0;
        
        internal _IiQScanFitObjIfEvents_SinkHelper()
        {
        }
    }
}
