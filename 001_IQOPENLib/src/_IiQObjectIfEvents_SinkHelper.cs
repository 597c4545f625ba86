namespace IQOPENLib
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// This class provides sink support for the _IiQObjectIfEvents source interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IiQObjectIfEvents_SinkHelper : _IiQObjectIfEvents
    {
        
        /// <summary>
        /// Advise cookie, needed to disconnect the sink; 0 before connection.
        /// </summary>
        public int m_dwCookie = 0;
        
        internal _IiQObjectIfEvents_SinkHelper()
        {
        }
    }
}
