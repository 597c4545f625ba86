namespace IQOPENLib
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// This class provides sink support for the _IiQLicenseManagerIfEvents source interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IiQLicenseManagerIfEvents_SinkHelper : _IiQLicenseManagerIfEvents
    {
        
        /// <summary>
        /// Connection-point cookie kept so the sink can be unadvised later; 0 until advised.
        /// </summary>
        public int m_dwCookie = 0;
        
        internal _IiQLicenseManagerIfEvents_SinkHelper()
        {
        }
    }
}
