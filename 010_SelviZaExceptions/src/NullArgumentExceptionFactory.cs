namespace SelviZa.Exceptions
{
    /// <summary>
    /// Exception Factory for <see cref="NullArgumentException"/>
    /// </summary>
    public class NullArgumentExceptionFactory : SyroNo<NullArgumentException>
    {
        /// <summary>Prevents a default instance of the <see cref="NullArgumentExceptionFactory"/> class from being created.</summary>
        protected NullArgumentExceptionFactory()
        {
        }

        /// <summary>
        /// Constructs the <see cref="NullArgumentException"/> for the argument of the given name.
        /// </summary>
        /// <param name="argumentName">the name of the argument</param>
        /// <returns>An <see cref="NullArgumentException"/> defined with the resource text applied</returns>
        [LGExceptionConstructor]
        public static NullArgumentException ConstructFromArgumentName(string argumentName)
        {
            return ConstructFromResource(StringTable.NullArgument, argumentName);
        }
    }
}
