namespace IQOPENLib
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// This class provides sink support for the _IiQSelectionBorderIfEvents source interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IiQSelectionBorderIfEvents_SinkHelper : _IiQSelectionBorderIfEvents
    {
        
        /// <summary>
        /// Connection-point cookie used when unadvising this sink; stays 0 until advised.
        /// </summary>
        public int m_dwCookie = 0;
        
        internal _IiQSelectionBorderIfEvents_SinkHelper()
        {
        }
    }
}
