using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.CodeDom.Compiler;
using SelviZa.Exceptions;
using System.Threading;


namespace SelviZa.UISample.Controls.Progress
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    internal class StringTable
    {
        /// <summary>
        /// Backing field for the ResourceManager property.
        /// </summary>
        static private global::System.Resources.ResourceManager _resourceManager;
        static private object _internalSyncObject;

        internal StringTable()
        {
        }

        /// <summary>
        /// The object that can be used to synchronize thread access to the resource manager for this
        ///   class.
        /// </summary>
        internal static object InternalSyncObject
        {
            get
            {
                // Created lazily and without a lock, since this object is itself what the lock
                // uses.
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    // CompareExchange keeps whichever object is stored first, so racing threads
                    // all end up locking the same instance.
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                   return _internalSyncObject;
            }
        }
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The unlocked check skips the lock once the manager exists; only the first
                // callers pay for locking.
                if (object.ReferenceEquals(_resourceManager, null))
                {
                   global::System.Threading.Monitor.Enter(InternalSyncObject);
                   try
                   {
                      // Rechecked under the lock because another thread may have created the
                      // manager between the outer check and Monitor.Enter.
                      if (object.ReferenceEquals(_resourceManager, null))
                      {
                         // Interlocked assignment to prevent a subtle race condition
                         global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("SelviZa.UISample.Controls.Progress.StringTable", typeof(StringTable).Assembly));
                      }
                   }
                   finally
                   {
                      // Exit runs in finally so an exception from the ResourceManager constructor
                      // cannot leave the lock held.
                      global::System.Threading.Monitor.Exit(InternalSyncObject);
                   }
                }
                // After the first successful creation this always returns the same cached
                // instance.
                return _resourceManager;
            }
        }

        /// <summary>
        /// Backing field for the <see cref='CultureForDebug'/> property.
        /// </summary>
        static private CultureInfo _debugCulture = null;
        /// <summary>
        /// If set to a non-null value, this culture info is used when generating
        ///   __Debug and __DebugFormat messages.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo CultureForDebug
        {
            get
            {
                if (object.ReferenceEquals(_debugCulture, null))
                {
                    // With no debug culture set, each call returns a new invariant-culture
                    // instance, so debug text never varies with the user's UI language.
                    return new global::System.Globalization.CultureInfo(String.Empty);
                }
                return _debugCulture; 
            }
            // Setting null restores the invariant-culture fallback for debug formatting.
            set { _debugCulture = value; }
        }

        /// <summary>
        /// Backing field for the <see cref="Culture"/> property.
        /// </summary>
        static private CultureInfo _resourceCulture = null;
        /// <summary>
        /// If set to a non-null value, all resources access, including
        ///   exception and message formatting use this specified culture
        ///   instead of CultureInfo.CurrentUICulture
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                if (object.ReferenceEquals(_resourceCulture, null))
                {
                    // Read on every lookup, so a thread that changes CurrentUICulture gets strings
                    // in its new language without any reset here.
                    return global::System.Globalization.CultureInfo.CurrentUICulture;
                }
                return _resourceCulture; 
            }
            // Setting null restores the per-thread CurrentUICulture fallback; the value is shared
            // by all threads.
            set { _resourceCulture = value; }
        }

        /// <summary>
        /// Look up the current ResourceString resource object that contains the default string value, ID, and parameter info.
        /// </summary>
        /// <resource name="PercentDone">done</resource>
        internal static ResourceInfoTuple PercentDone
        {
            get
            {
                // A new tuple is built on every access; it names the resource without loading the
                // string.
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "PercentDone");
            }
        }
        /// <summary>
        /// Look up the current ResourceString resource object that contains the default string value, ID, and parameter info.
        /// </summary>
        /// <resource name="TrackedTaskFailedError">Task Failed</resource>
        internal static ResourceInfoTuple TrackedTaskFailedError
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TrackedTaskFailedError");
            }
        }
        /// <summary>
        /// Look up the current ResourceString resource object that contains the default string value, ID, and parameter info.
        /// </summary>
        /// <resource name="TrackedTaskFailedMessage">Failed</resource>
        internal static ResourceInfoTuple TrackedTaskFailedMessage
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TrackedTaskFailedMessage");
            }
        }
        /// <summary>
        /// Format the current ResourceFormatter resource object that contains
        ///   the default string value, ID, and parameter info using the resource provided.
        /// </summary>
        /// <param name="resourceId">the resource id</param>
        /// <param name="args">Arguments supplied to format the resource with.</param>
        /// <returns>The resource string formatted with the arguments specified.</returns>
        internal static string Format(string resourceId, params object[]args)
        { 
            // The same culture picks both the resource translation and the number and date
            // formatting, so they never disagree; a missing resourceId gives a null format string,
            // which string.Format rejects.
            return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
        }
        /// <summary>
        /// Format the current ResourceFormatter resource object that contains
        ///   the default string value, ID, and parameter info using the resource provided for debugging.
        /// </summary>
        /// <param name="resourceId">the resource id</param>
        /// <param name="args">Arguments supplied to format the resource with.</param>
        /// <returns>The resource string formatted with the arguments specified.</returns>
        internal static string FormatDebug(string resourceId, params object[]args)
        { 
            // Uses CultureForDebug rather than Culture, so diagnostic text stays fixed regardless
            // of the user's language.
            return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
        }
        /// <summary>
        /// Format the ResourceFormatter resource object that contains
        ///   the default string value, ID, and parameter info using the resource provided.
        /// </summary>
        /// <param name="arg0">The argument supplied to format the resource with.</param>
        /// <returns>The resource string formatted with the arguments specified using the current culture</returns>
        /// <resource name="PercentDone">done</resource>
        internal static string PercentDoneFormat(object arg0)
        {
            // arg0 is the percent value substituted into the localized "done" text, for example 40
            // giving the translated form of "40% done" if the resource has a placeholder.
            return string.Format(Culture, ResourceManager.GetString(PercentDone.ResourceId, Culture), arg0);
        }
        /// <summary>
        /// Format the ResourceFormatter resource object that contains
        ///   the default string value, ID, and parameter info using the resource provided.
        /// </summary>
        /// <param name="overrideCulture">The culture to be used instead of the current Culture</param>
        /// <param name="arg0">The argument supplied to format the resource with.</param>
        /// <returns>The resource string formatted with the arguments specified using the specified culture</returns>
        /// <resource name="PercentDone">done</resource>
        internal static string PercentDoneFormat(CultureInfo overrideCulture, object arg0)
        {
            // overrideCulture applies to this call only and leaves the shared Culture untouched.
            return string.Format(overrideCulture, ResourceManager.GetString(PercentDone.ResourceId, overrideCulture), arg0);
        }
        /// <summary>
        /// Format the ResourceFormatter resource object that contains
        ///   the default string value, ID, and parameter info using the resource provided.
        /// </summary>
        /// <param name="arg0">The argument supplied to format the resource with.</param>
        /// <returns>The resource string formatted with the arguments specified using the debug culture</returns>
        /// <resource name="PercentDone">done</resource>
        internal static string PercentDoneFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(PercentDone.ResourceId, CultureForDebug), arg0);
        }
        /// <summary>
        /// Format the ResourceFormatter resource object that contains
        ///   the default string value, ID, and parameter info using the resource provided.
        /// </summary>
        /// <returns>The resource string formatted with the arguments specified using the current culture</returns>
        /// <resource name="TrackedTaskFailedError">Task Failed</resource>
        internal static string TrackedTaskFailedErrorFormat()
        {
            // Called with no arguments, so the resource text must hold no placeholders or
            // string.Format will throw.
            return string.Format(Culture, ResourceManager.GetString(TrackedTaskFailedError.ResourceId, Culture));
        }
        /// <summary>
        /// Format the ResourceFormatter resource object that contains
        ///   the default string value, ID, and parameter info using the resource provided.
        /// </summary>
        /// <param name="overrideCulture">The culture to be used instead of the current Culture</param>
        /// <returns>The resource string formatted with the arguments specified using the specified culture</returns>
        /// <resource name="TrackedTaskFailedError">Task Failed</resource>
        internal static string TrackedTaskFailedErrorFormat(CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TrackedTaskFailedError.ResourceId, overrideCulture));
        }
        /// <summary>
        /// Format the ResourceFormatter resource object that contains
        ///   the default string value, ID, and parameter info using the resource provided.
        /// </summary>
        /// <returns>The resource string formatted with the arguments specified using the debug culture</returns>
        /// <resource name="TrackedTaskFailedError">Task Failed</resource>
        internal static string TrackedTaskFailedErrorFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TrackedTaskFailedError.ResourceId, CultureForDebug));
        }
        /// <summary>
        /// Format the ResourceFormatter resource object that contains
        ///   the default string value, ID, and parameter info using the resource provided.
        /// </summary>
        /// <returns>The resource string formatted with the arguments specified using the current culture</returns>
        /// <resource name="TrackedTaskFailedMessage">Failed</resource>
        internal static string TrackedTaskFailedMessageFormat()
        {
            // Same rule as the error text: no placeholders in the resource, since no arguments are
            // passed.
            return string.Format(Culture, ResourceManager.GetString(TrackedTaskFailedMessage.ResourceId, Culture));
        }
        /// <summary>
        /// Format the ResourceFormatter resource object that contains
        ///   the default string value, ID, and parameter info using the resource provided.
        /// </summary>
        /// <param name="overrideCulture">The culture to be used instead of the current Culture</param>
        /// <returns>The resource string formatted with the arguments specified using the specified culture</returns>
        /// <resource name="TrackedTaskFailedMessage">Failed</resource>
        internal static string TrackedTaskFailedMessageFormat(CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TrackedTaskFailedMessage.ResourceId, overrideCulture));
        }
        /// <summary>
        /// Format the ResourceFormatter resource object that contains
        ///   the default string value, ID, and parameter info using the resource provided.
        /// </summary>
        /// <returns>The resource string formatted with the arguments specified using the debug culture</returns>
        /// <resource name="TrackedTaskFailedMessage">Failed</resource>
        internal static string TrackedTaskFailedMessageFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TrackedTaskFailedMessage.ResourceId, CultureForDebug));
        }
        /// <summary>
        /// Constant names match the ResourceId values used by the tuple properties above, for use
        /// where a compile-time constant is required.
        /// </summary>
        internal class ResourceNames
        {
            // The Resource name constant for PercentDone
            internal const string PercentDone = "PercentDone";
            // The Resource name constant for TrackedTaskFailedError
            internal const string TrackedTaskFailedError = "TrackedTaskFailedError";
            // The Resource name constant for TrackedTaskFailedMessage
            internal const string TrackedTaskFailedMessage = "TrackedTaskFailedMessage";
        }
    }
}
