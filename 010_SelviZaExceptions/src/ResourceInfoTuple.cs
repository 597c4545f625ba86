using System.Reflection;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// A tuple providing information on a specific string within this class library.
    /// Used for localization and availability for all exceptions in all languages
    /// </summary>
    public struct ResourceInfoTuple
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ResourceInfoTuple"/>
        /// </summary>
        /// <param name="assembly"> The assembly that contains the resource information</param>
        /// <param name="resourceFile"> The specific resource file within the assembly</param>
        /// <param name="resourceId"> The ID of the string within the resource file</param>
        public ResourceInfoTuple(Assembly assembly, string resourceFile, string resourceId)
        {
            // Nothing is validated here. A default(ResourceInfoTuple) has all three fields null.
            _Assembly = assembly;
            _ResourceFile = resourceFile;
            _ResourceId = resourceId;
        }

        /// <summary>
        /// Gets various information about the assembly containing the resource.
        /// </summary>
        
        public Assembly Assembly
        {
            get { return _Assembly; }
        }

        /// <summary>
        /// Gets the resource string identifier with the resource file.
        /// </summary>
        
        public string ResourceId
        {
            get { return _ResourceId; }
        }

        /// <summary>
        /// Name of the ResX File (case sensitive) without the .resx extension.
        /// </summary>
        
        public string ResourceFile
        {
            get { return _ResourceFile; }
        }

        /// <summary>
        /// override Equals operator
        /// </summary>
        /// <param name="obj">An object</param>
        /// <returns>Whether the object obj is equal to this</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is ResourceInfoTuple))
            {
                return false;
            }
            ResourceInfoTuple rhs = (ResourceInfoTuple)obj;
            // Fields are dereferenced without null checks, so a tuple with any null field throws
            // NullReferenceException here. Names compare ordinally and case-sensitively.
            return rhs._Assembly.Equals(_Assembly) && rhs._ResourceFile.Equals(_ResourceFile) && rhs._ResourceId.Equals(_ResourceId);
        }

        /// <summary>
        /// override On Equals operator
        /// </summary>
        /// <param name="info1">first object</param>
        /// <param name="info2">second object</param>
        /// <returns>Whether the objects info1 and info2 are equal</returns>
        public static bool operator == (ResourceInfoTuple info1, ResourceInfoTuple info2)
        {
            // obj is boxed to call Equals, so the same null-field rule applies to both operators.
            return (info1.Equals(info2));
        }

        /// <summary>
        /// override Does Not Equal operator
        /// </summary>
        /// <param name="info1">first object</param>
        /// <param name="info2">second object</param>
        /// <returns>Whether the objects info1 and info2 are not equal</returns>
        public static bool operator != (ResourceInfoTuple info1, ResourceInfoTuple info2)
        {
            return !(info1 == info2);
        }
        
        /// <summary>
        /// Provides a unique hash code 
        /// </summary>
        /// <returns>A hash code for this object instance</returns>
        public override int GetHashCode()
        {
            // The sum wraps silently on overflow in the default unchecked context. Equal tuples
            // still get equal hashes, and any null field throws NullReferenceException.
            return _Assembly.GetHashCode() + _ResourceFile.GetHashCode() + _ResourceId.GetHashCode();
        }

        private Assembly _Assembly;
        private string _ResourceFile;
        private string _ResourceId;
    }
}
