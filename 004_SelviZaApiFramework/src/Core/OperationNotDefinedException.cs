/*
 * Exception for an operation that has no definition: a NotImplementedException that also
 * implements ILGException, so it can be logged and can carry extra detail strings.
 */
namespace SelviZa.ApiFramework.Core
{
  using System;
  using SelviZa.Exceptions;  using System.Runtime.Serialization;
  
  [Serializable]
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class OperationNotDefinedException : NotImplementedException, ILGException
  {
    public OperationNotDefinedException()
      : base()
    {
    }

    public OperationNotDefinedException(string message)
      : base(message)
    {
    }

    public OperationNotDefinedException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    protected OperationNotDefinedException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    /// <summary>
    /// Hands this exception to LanmeRel.Log.
    /// </summary>
    public void Log()
    {
      LanmeRel.Log(this);
    }

    /// <summary>
    /// Both detail properties keep their string in the exception's Data dictionary under a tag from
    /// LGExceptionSettings, so the value travels with Data.
    /// </summary>
    public string DebugDetail
    {
      get { return (string)Data[LGExceptionSettings.DebugDetailTag]; }
      set { Data.Add(LGExceptionSettings.DebugDetailTag, value); }
    }

    public string MachineLocalDetail
    {
      get { return (string)Data[LGExceptionSettings.MachineLocalDetailTag]; }
      set { Data.Add(LGExceptionSettings.MachineLocalDetailTag, value); }
    }

  }
}
