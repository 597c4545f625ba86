using System.Reflection;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using System.Security.Permissions;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// Static class for constructing exceptions, used to ensure that all exceptions are constructed the same way
    /// and provide a simple place to which additional functionality can be added.
    /// </summary>
    /// <typeparam name="T">Exception type to construct</typeparam>
    public class SyroNo<T> where T: Exception
    {
        /// <summary>Prevents a default instance of the <see cref="SyroNo{T}"/> class from being created.</summary>
        protected SyroNo()
        {
        }

        /// <summary>
        /// Construct an exception of type exceptionType, using a resource string and any additional arguments required
        /// </summary>
        /// <param name="resourceId">Resource tuple for the exception message</param>
        /// <param name="args">Additional arguments for filling in the string</param>
        /// <returns>The constructed exception</returns>
        [LGExceptionConstructor]
        public static T ConstructFromResource(ResourceInfoTuple resourceId, params object[] args)
        {
            // strings[0] is in the current UI culture and strings[1] in the debug culture.
            // strings[2] exists only when the machine culture differs from the UI culture.
            var strings = GetResourceStrings(resourceId, args);

            // construct the final exception
            T newException = Construct(strings[0]);

            // Load the debug strings
            LoadExtendedMessages(newException, strings);

            // Logged before the caller throws, so loggers see the exception even if it is never
            // thrown. The stack passed to them includes this factory's own frames.
            LanmeRel.Log(newException, LanmeRel.LogReason.OnConstruct);
            return newException;
        }

        /// <summary>
        /// Construct an exception of type exceptionType, with and inner exception, using a resource string and any additional arguments required
        /// </summary>
        /// <param name="innerException">The inner exception for the constructed exception</param>
        /// <param name="resourceId">Resource tuple for the exception message</param>
        /// <param name="args">Additional arguments for filling in the string</param>
        /// <returns>The constructed exception</returns>
        [LGExceptionConstructor]
        public static T ConstructFromResource(Exception innerException, ResourceInfoTuple resourceId, params object[] args)
        {
            var strings = GetResourceStrings(resourceId, args);

            // construct the final exception
            T newException = Construct(strings[0], innerException);

            // Load the debug strings
            LoadExtendedMessages(newException, strings);

            LanmeRel.Log(newException, LanmeRel.LogReason.OnConstruct);
            return newException;
        }

        private static void LoadExtendedMessages(T exception, string[] strings)
        {
            // GetResourceStrings always returns 2 or 3 entries. With 3, both extra texts go into
            // Data; with 2, only the debug text does.
            if (strings.Length > 2)
            {
                LoadExtendedMessages(exception, strings[1], strings[2]);
            }
            else if (strings.Length > 1)
            {
                LoadDebugMessage(exception, strings[1]);                
            }
        }

        private static void LoadExtendedMessages(T exception, string debugMessage, string machineLocalMessage)
        {
            LoadDebugMessage(exception, debugMessage);
            exception.Data.Add(LGExceptionSettings.MachineLocalDetailTag, machineLocalMessage);
        }

        private static void LoadDebugMessage(T exception, string debugMessage)
        {
            exception.Data.Add(LGExceptionSettings.DebugDetailTag, debugMessage);
        }

        private static string[] GetResourceStrings(ResourceInfoTuple resourceId, params object[] args)
        {
            var assembly = resourceId.Assembly;
            var className = assembly.GetName().Name;
            // The base name is the assembly's simple name plus the file. For example, assembly
            // "SelviZa.Exceptions" with file "StringTable" gives
            // "SelviZa.Exceptions.StringTable". A new manager is created on every call.
            ResourceManager resManager = new ResourceManager(className + "." + resourceId.ResourceFile, assembly);
            // With no culture argument, GetString uses CurrentUICulture. An unknown id yields
            // null, and string.Format then throws ArgumentNullException.
            var baseMessage = String.Format(CultureInfo.CurrentUICulture, resManager.GetString(resourceId.ResourceId), args);
            var debugMessage =  String.Format(LGException.DebugCulture, resManager.GetString(resourceId.ResourceId, LGException.DebugCulture), args);
            // When the two cultures are equal the machine text would repeat baseMessage, so it is
            // left out and Data gets only the debug entry.
            if (!(LGException.MachineCulture.Equals(CultureInfo.CurrentUICulture)))
            {
                var machineMessage = String.Format(LGException.MachineCulture, resManager.GetString(resourceId.ResourceId, LGException.MachineCulture), args);
                return new[]
                           {
                               baseMessage,
                               debugMessage,
                               machineMessage
                           };
            }
            else
            {
                return new[]
                           {
                               baseMessage,
                               debugMessage,
                           };
            }
        }

        /// <summary>
        /// GetConstructor with these signatures finds only public instance constructors. T
        /// therefore needs public (string) and (string, Exception) constructors.
        /// </summary>
        private static readonly Type[] mStringExceptionTypes = new[] { typeof(string), typeof(Exception) };
        private static readonly Type[] mStringType = new[] { typeof(string) };
        private static readonly Type[] mEmptyArgs = new Type[] {};

        [LGExceptionConstructor]
        private static T Construct(string message)
        {
            return Construct(message, null);
        }

        [LGExceptionConstructor]
        private static T Construct(string message, Exception innerException)
        {
            ConstructorInfo con;
            object[] args = null;
            // A null inner exception selects the single-string constructor, so the inner overload
            // called with null needs only that one.
            if (innerException == null)
            {
                con = typeof(T).GetConstructor(mStringType);
                if (con == null)
                {
                    // LGException must itself have a public (string) constructor; otherwise this
                    // call reaches the same branch again and recurses without end.
                    throw SyroNo<LGException>.ConstructFromResource(StringTable.MissingConstructors);
                }
                args = new object[] { message };
            }
            else
            {
                con = typeof(T).GetConstructor(mStringExceptionTypes);
                if (con == null)
                {
                    throw SyroNo<LGException>.ConstructFromResource(StringTable.MissingConstructors);
                }
                args = new object[] { message, innerException };
            }
            // Any exception thrown inside T's constructor arrives wrapped in
            // TargetInvocationException.
            return (T)con.Invoke(args);
        }
    }
}
