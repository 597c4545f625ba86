using System;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// Marks a method that constructs exceptions, so that its frames can be told from the caller's.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class LGExceptionConstructorAttribute : Attribute
    {
    }
}
