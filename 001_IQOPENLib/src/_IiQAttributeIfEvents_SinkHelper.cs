namespace IQOPENLib
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// This class provides sink support for the _IiQAttributeIfEvents source interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IiQAttributeIfEvents_SinkHelper : _IiQAttributeIfEvents
    {
        
        /// <summary>
        /// Cookie identifying this sink's connection-point subscription; 0 until advised.
        /// </summary>
        public int m_dwCookie = 0;
        
        internal _IiQAttributeIfEvents_SinkHelper()
        {
        }
    }
}
