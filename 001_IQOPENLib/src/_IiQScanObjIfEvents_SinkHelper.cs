namespace IQOPENLib
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// This class provides sink support for the _IiQScanObjIfEvents source interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IiQScanObjIfEvents_SinkHelper : _IiQScanObjIfEvents
    {
        
        /// <summary>
        /// Connection-point cookie used to unadvise the sink; 0 until advised.
        /// </summary>
        public int m_dwCookie = 0;
        
        internal _IiQScanObjIfEvents_SinkHelper()
        {
        }
    }
}
