namespace IQOPENLib
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// This class provides sink support for the _IiQFitObjIfEvents source interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IiQFitObjIfEvents_SinkHelper : _IiQFitObjIfEvents
    {
        
        /// <summary>
        /// Cookie from the connection-point advise call; pass it back to unadvise, 0 while not
        /// connected.
        /// </summary>
        public int m_dwCookie = 0;
        
        internal _IiQFitObjIfEvents_SinkHelper()
        {
        }
    }
}
