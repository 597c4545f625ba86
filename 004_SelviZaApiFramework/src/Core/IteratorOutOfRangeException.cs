using System;
using System.Reflection;
using System.Runtime.Serialization;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
  /// <summary>
  /// This exception is thrown when an iterator has reached the end or 
  /// beginning of the container that its iterating and there are no more
  /// elements beyond which it can return.
  /// 
  /// This is an exception that shouldn't need to be caught during normal 
  /// operation and should be avoided by proper application development.
  /// 
  /// Specifically, an iterator should be checked with atBegin(), atEnd() or hasNext()
  /// methods before calling a member which may cause this exception to be raised.
  /// </summary>
  /// <seealso cref="LGException"/>
  [Serializable()]
  [Obfuscation(Exclude = true)]
  public class IteratorOutOfRangeException : LGException
  {
    public IteratorOutOfRangeException()
    {
    }

    public IteratorOutOfRangeException(string message)
      : base(message)
    {
    }

    /// <summary>
    /// Keeps the underlying failure as the inner exception, so its details travel with this one.
    /// </summary>
    public IteratorOutOfRangeException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// Rebuilds the exception from serialized data, with the base reading back the message and
    /// cause. Without this constructor, restoring a saved instance fails.
    /// </summary>
    protected IteratorOutOfRangeException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
