namespace SelviZa.Exceptions
{
    /// <summary>
    /// Exception Factory for <see cref="IllegalArgumentException"/>
    /// </summary>
    public class IllegalArgumentExceptionFactory : SyroNo<IllegalArgumentException>
    {
        /// <summary>Prevents a default instance of the <see cref="IllegalArgumentExceptionFactory"/> class from being created.</summary>
        protected IllegalArgumentExceptionFactory()
        {
        }

        /// <summary>
        /// Constructs the <see cref="IllegalArgumentException"/> for the argument of the given name.
        /// </summary>
        /// <param name="argumentName">the name of the argument</param>
        /// <returns>An <see cref="IllegalArgumentException"/> defined with the resource text applied</returns>
        [LGExceptionConstructor]
        public static IllegalArgumentException ConstructFromArgumentName(string argumentName)
        {
            return ConstructFromResource(StringTable.IllegalArgument, argumentName);
        }
    }
}
