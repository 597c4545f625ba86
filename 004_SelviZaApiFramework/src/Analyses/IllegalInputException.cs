using SelviZa.Exceptions;
using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace SelviZa.ApiFramework.Analyses {

  /// <summary>
  /// This Exception should be thrown if someone tries to start a <c>MeasurementAnalyses</c> or enter a value in the wrong measurement / measurementMethod.<br />
  /// Example: <c>[ConstructionMeasurementMethod != ConstructionMeasurementMethod.ConstructBearing &lt;=&gt; measurement != LevellingLineMeasurement]</c><br />
  /// </summary>
  /// <since version="8.0.0" />
  [Serializable]
  [Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class IllegalInputException : IllegalArgumentException {

    /// <since version="8.0.0" />
    public IllegalInputException()
      : base() {
    }

    /// <since version="8.0.0" />
    public IllegalInputException(string message)
      : base(message) {
    }

    /// <since version="8.0.0" />
    public IllegalInputException(string message, Exception innerException)
      : base(message, innerException) {
    }

    /// <exclude />
    protected IllegalInputException(SerializationInfo info, StreamingContext context)
      : base(info, context) {
    }
  }
}
