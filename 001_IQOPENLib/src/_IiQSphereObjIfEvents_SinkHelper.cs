namespace IQOPENLib
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// This class provides sink support for the _IiQSphereObjIfEvents source interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IiQSphereObjIfEvents_SinkHelper : _IiQSphereObjIfEvents
    {
        
        /// <summary>
        /// Cookie from advising this sink, required to unadvise; 0 means not connected.
        /// </summary>
        public int m_dwCookie = 0;
        
        internal _IiQSphereObjIfEvents_SinkHelper()
        {
        }
    }
}
