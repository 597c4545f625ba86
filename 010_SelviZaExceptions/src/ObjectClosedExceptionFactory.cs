using System;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// Exception Factory for <see cref="ObjectClosedException"/>
    /// </summary>
    public class ObjectClosedExceptionFactory : SyroNo<ObjectClosedException>
    {
        /// <summary>Prevents a default instance of the <see cref="ObjectClosedExceptionFactory"/> class from being created.</summary>
        protected ObjectClosedExceptionFactory()
        {
        }

        /// <summary>
        /// Use this constructor to construct the <see cref="ObjectClosedException"/> from
        /// a class name.  Note - this can be a base-class or interface name and does not
        /// necessarily have to be the name of the class throwing the exception.  For example,
        /// if IView is throwing an ObjectClosedException, the className may be set to "IScanningContext"
        /// and/or "IView" and/or "ScanningContext:View" etc.
        /// </summary>
        /// <param name="className">the class name</param>
        /// <returns>An <see cref="ObjectClosedException"/> defined with the resource text applied</returns>
        [LGExceptionConstructor]
        public static ObjectDisposedException ConstructFromClassName(string className)
        {
            // ConstructFromResource builds an ObjectClosedException, which is returned through the
            // ObjectDisposedException type. className fills the single argument of the
            // ObjectDisposed text.
            return ConstructFromResource(StringTable.ObjectDisposed, className);
        }
    }
}
