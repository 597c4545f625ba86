using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// Base class of the library's exceptions. The extended texts that <see cref="SyroNo{T}"/> builds
    /// are kept in <see cref="Exception.Data"/>.
    /// </summary>
    [Serializable]
    public class LGException : Exception, ILGException
    {
        /// <inheritdoc />
        public LGException()
        {
        }

        /// <inheritdoc />
        public LGException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public LGException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <inheritdoc />
        protected LGException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>The culture of the debug text of every exception (see <see cref="LGExceptionSettings"/>).</summary>
        public static CultureInfo DebugCulture
        {
            get { return LGExceptionSettings.DebugCulture; }
        }

        /// <summary>The culture of the machine-local text of every exception (see <see cref="LGExceptionSettings"/>).</summary>
        public static CultureInfo MachineCulture
        {
            get { return LGExceptionSettings.MachineCulture; }
        }

        /// <inheritdoc />
        public void Log()
        {
            LanmeRel.Log(this);
        }

        /// <inheritdoc />
        public string DebugDetail
        {
            get { return (string)Data[LGExceptionSettings.DebugDetailTag]; }
            set { Data.Add(LGExceptionSettings.DebugDetailTag, value); }
        }

        /// <inheritdoc />
        public string MachineLocalDetail
        {
            get { return (string)Data[LGExceptionSettings.MachineLocalDetailTag]; }
            set { Data.Add(LGExceptionSettings.MachineLocalDetailTag, value); }
        }
    }
}
