/*
 * Loads this assembly's localized exception texts and formats them. One ResourceManager is created
 * on first use and cached. Each text id has a getter that returns a ResourceInfoTuple, which the
 * exception factories pass to ConstructFromResource. Each id also has format helpers for three
 * cultures: the shared Culture, a caller-supplied culture, and the shared CultureForDebug. The
 * three static fields hold all shared state, so setting Culture or CultureForDebug changes every
 * later call that uses them.
 */
using System.Reflection;
using System.Resources;
using System.Globalization;


namespace SelviZa.Exceptions
{
    /// <summary>
    /// Represents strongly typed resources
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class StringTable
    {
        /// <summary>
        /// Stays null until ResourceManager is first read; after that every format helper reuses
        /// this one instance.
        /// </summary>
        private static System.Resources.ResourceManager _resourceManager;
        /// <summary>
        /// Null means no fixed culture: each call follows the thread's current UI culture at that
        /// moment.
        /// </summary>
        private static CultureInfo _resourceCulture;
        /// <summary>
        /// Null means the invariant culture. This field is separate from
        /// LGExceptionSettings.DebugCulture, and nothing here reads that setting.
        /// </summary>
        private static CultureInfo _debugCulture;

        /// <summary>
        /// Every member is static, so the private constructor keeps the class from being
        /// instantiated.
        /// </summary>
        private StringTable()
        {
            // Implementation not required
        }
            
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static CultureInfo CultureForDebug
        {
            // While unset, each read builds a new invariant CultureInfo, so callers get equal
            // objects but not the same one.
            get { return (ReferenceEquals(_debugCulture, null)) ? new CultureInfo("") : _debugCulture; }
            set { _debugCulture = value; }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the embedded resource's manifest name. If it does not,
                // GetString throws MissingManifestResourceException the first time a text is
                // looked up.
                if (ReferenceEquals(_resourceManager, null))
                {
                    ResourceManager temp = new ResourceManager("SelviZa.Exceptions.StringTable", typeof(StringTable).Assembly);
                    _resourceManager = temp;
                }
                return _resourceManager;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return (ReferenceEquals(_resourceCulture, null)) ? CultureInfo.CurrentUICulture : _resourceCulture; }
            set { _resourceCulture = value; }
        }

        /// <summary>
        /// Every tuple getter returns a new value naming this assembly, the file "StringTable" and
        /// the id. ConstructFromResource resolves it with its own ResourceManager and cultures, not
        /// with this class's.
        /// </summary>
        internal static ResourceInfoTuple IllegalArgument
        {
            get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "IllegalArgument"); }
        }

        internal static ResourceInfoTuple InvalidType
        {
            get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "InvalidType"); }
        }

        internal static ResourceInfoTuple MissingConstructors
        {
            get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "MissingConstructors"); }
        }

        internal static ResourceInfoTuple NullArgument
        {
            get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NullArgument"); }
        }

        internal static ResourceInfoTuple ObjectDisposed
        {
            get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "ObjectDisposed"); }
        }

        internal static ResourceInfoTuple String1
        {
            get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "String1"); }
        }

        internal static ResourceInfoTuple WrongNumStrings
        {
            get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "WrongNumStrings"); }
        }

        /// <summary>
        /// One culture both selects the localized text and formats the arguments, so numbers and
        /// dates match the language of the text. If the id is in no resource, GetString returns
        /// null and string.Format throws ArgumentNullException.
        /// </summary>
        internal static string Format(string resourceId, params object[] args)
        {
            return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
        }

        /// <summary>
        /// This is the same as Format, but it uses CultureForDebug. By default that is the
        /// invariant culture, so the text comes from the neutral resources.
        /// </summary>
        internal static string FormatDebug(string resourceId, params object[] args)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
        }

        /// <summary>
        /// Each text id has three helpers that follow this pattern: the shared Culture, a
        /// caller-supplied culture, and the debug culture.
        /// </summary>
        internal static string IllegalArgumentFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(IllegalArgument.ResourceId, Culture), arg0);
        }

        /// <summary>
        /// If overrideCulture is null, GetString falls back to the current UI culture and
        /// string.Format to the current culture.
        /// </summary>
        internal static string IllegalArgumentFormat(CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(IllegalArgument.ResourceId, overrideCulture), arg0);
        }

        internal static string IllegalArgumentFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(IllegalArgument.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// Helpers with no arguments still go through string.Format. The stored text must not
        /// contain placeholders such as {0}, or FormatException is thrown, and doubled braces
        /// collapse to one.
        /// </summary>
        internal static string InvalidTypeFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidType.ResourceId, Culture));
        }

        internal static string InvalidTypeFormat(CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidType.ResourceId, overrideCulture));
        }

        internal static string InvalidTypeFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidType.ResourceId, CultureForDebug));
        }

        internal static string MissingConstructorsFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(MissingConstructors.ResourceId, Culture));
        }

        internal static string MissingConstructorsFormat(CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(MissingConstructors.ResourceId, overrideCulture));
        }

        internal static string MissingConstructorsFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(MissingConstructors.ResourceId, CultureForDebug));
        }

        internal static string NullArgumentFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NullArgument.ResourceId, Culture), arg0);
        }

        internal static string NullArgumentFormat(CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NullArgument.ResourceId, overrideCulture), arg0);
        }

        internal static string NullArgumentFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NullArgument.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// The single argument fills the text's first placeholder. ObjectClosedExceptionFactory
        /// reaches this text through the ObjectDisposed tuple and ConstructFromResource instead of
        /// these helpers.
        /// </summary>
        internal static string ObjectDisposedFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(ObjectDisposed.ResourceId, Culture), arg0);
        }

        internal static string ObjectDisposedFormat(CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ObjectDisposed.ResourceId, overrideCulture), arg0);
        }

        internal static string ObjectDisposedFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ObjectDisposed.ResourceId, CultureForDebug), arg0);
        }

        internal static string String1Format()
        {
            return string.Format(Culture, ResourceManager.GetString(String1.ResourceId, Culture));
        }

        internal static string String1Format(CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(String1.ResourceId, overrideCulture));
        }

        internal static string String1FormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(String1.ResourceId, CultureForDebug));
        }

        /// <summary>
        /// SyroNo's Construct throws MissingConstructors through the tuple path, which formats that
        /// text with CurrentUICulture rather than with these helpers.
        /// </summary>
        internal static string WrongNumStringsFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(WrongNumStrings.ResourceId, Culture));
        }

        internal static string WrongNumStringsFormat(CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(WrongNumStrings.ResourceId, overrideCulture));
        }

        internal static string WrongNumStringsFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(WrongNumStrings.ResourceId, CultureForDebug));
        }
    }
}
