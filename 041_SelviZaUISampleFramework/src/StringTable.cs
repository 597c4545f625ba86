namespace SelviZa.UISample.Framework {
    /// <summary>
    ///    A strongly-typed resource class, for looking up exception format strings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
    internal class StringTable {
        
        /// <summary>
        /// Created once on first use by ResourceManager and then shared by every lookup for the
        /// life of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager _resourceManager;

        /// <summary>
        /// Lock object for creating the ResourceManager. It is created lazily, so no static
        /// constructor is needed.
        /// </summary>
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        private static global::System.Globalization.CultureInfo _debugCulture;

        internal StringTable() {
        }

        /// <summary>
        /// Returns the single lock object shared by all threads.
        /// </summary>
        internal static object InternalSyncObject
        {
            get
            {
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    // Two threads may each build an object here, but CompareExchange installs only
                    // the first. The other object is dropped, so every caller locks on the same
                    // instance.
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                // Reads the field again instead of the local new object, so a thread that lost the
                // race still returns the winner's object.
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///    Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The outer check skips the lock once the manager exists, so later lookups cost no
                // synchronization.
                if (object.ReferenceEquals(_resourceManager, null))
                {
			        // The lock makes sure only one thread builds the manager on first use.
			        global::System.Threading.Monitor.Enter(InternalSyncObject);
			        try
			        {
				        // Checked again under the lock because another thread may have created the
				        // manager while this one waited. Without this, a second manager would
				        // replace the first.
				        if (object.ReferenceEquals(_resourceManager, null))
				        {
					        // The base name must match the embedded resource name in this
					        // assembly. If the namespace or file is renamed without updating it,
					        // every GetString call throws a missing-resource exception. Exchange
					        // stores the reference with a full fence, so threads that skip the
					        // lock see a fully built manager.
					        global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("SelviZa.UISample.Framework.StringTable", typeof(StringTable).Assembly));	
				        }
			        } 
			        finally
			        {
				        global::System.Threading.Monitor.Exit(InternalSyncObject);
			        }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Gets or sets the culture for debugging.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo CultureForDebug
        {
            get
            {
                // With no debug culture set, a new CultureInfo is built from an empty name on
                // every read. Nothing is cached, so setting the value back to null restores this
                // fallback.
                if (ReferenceEquals(_debugCulture, null))
                {
                    return new global::System.Globalization.CultureInfo("");
                }

                return _debugCulture;
            }
            set
            {
                // Assigning null is allowed and brings back the fallback in the getter.
                _debugCulture = value;
            }
        }

        /// <summary>
        ///   Gets or sets the culture for resources.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // With no override set, the thread's current UI culture is read on every call.
                // Lookups therefore follow UI culture changes made after startup.
                if (object.ReferenceEquals(_resourceCulture, null))
                {
                    return global::System.Globalization.CultureInfo.CurrentUICulture;
                }
                return _resourceCulture;
            }
            set
            {
                // Assigning null is allowed and returns lookups to the current UI culture. The
                // value is static, so it affects every thread.
                _resourceCulture = value;
            }
        }
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple AmbiguousComponents
        {
            get
            {
                // Builds a new tuple on each read, pairing this assembly, the base name
                // "StringTable" and the constant key. Callers can keep a tuple and resolve the
                // message later in whatever culture applies then.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.AmbiguousComponents);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple AssemblyLoadFailed
        {
            get
            {
                // Same pattern as AmbiguousComponents. The key comes from ResourceNames, so the
                // property and the key cannot drift apart.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.AssemblyLoadFailed);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple AssemblyLoadFailed1
        {
            get
            {
                // Key for the load-failure text that has a placeholder, kept separate from
                // AssemblyLoadFailed.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.AssemblyLoadFailed1);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple AssemblyNotFound
        {
            get
            {
                // Tuple for the missing-file message. The text expects one argument, the file
                // name.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.AssemblyNotFound);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple ConfigError
        {
            get
            {
                // Tuple for the missing-sections message. It is kept distinct from
                // ConfigurationOpenFailed, which covers a file that exists but cannot be opened.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ConfigError);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple ConfigurationOpenFailed
        {
            get
            {
                // Tuple for the message about a configuration file that cannot be opened or may be
                // corrupted.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ConfigurationOpenFailed);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple CreationFailed
        {
            get
            {
                // Tuple for the component creation failure. The matching Format methods pass two
                // arguments.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.CreationFailed);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple InvalidController
        {
            get
            {
                // Tuple for the message raised when a configured controller type does not
                // implement IController.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.InvalidController);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple InvalidDataModel
        {
            get
            {
                // Tuple for the message raised when a data model type does not implement
                // IDataModel.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.InvalidDataModel);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple InvalidInterfaceQuery
        {
            get
            {
                // Tuple for the message raised when a component cannot supply the interface it was
                // asked for.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.InvalidInterfaceQuery);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple InvalidMenuItem
        {
            get
            {
                // Tuple for the menu item message, which lists the menu attributes that could not
                // be created.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.InvalidMenuItem);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple InvalidUIObjectFactory
        {
            get
            {
                // Tuple for the invalid factory message. The text expects the factory name as its
                // one argument.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.InvalidUIObjectFactory);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple InvalidView
        {
            get
            {
                // Tuple for the message raised when content is not an IView.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.InvalidView);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple InvalidViewModel
        {
            get
            {
                // Tuple for the message raised when a view model is not an IViewModel.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.InvalidViewModel);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple MainViewCreationFailed
        {
            get
            {
                // Tuple for the failure to create the main view.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.MainViewCreationFailed);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple MainViewSectionMissing
        {
            get
            {
                // Tuple for a missing main view configuration section.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.MainViewSectionMissing);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple MissingControllerConfiguration
        {
            get
            {
                // Tuple for a configuration that names no controller.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.MissingControllerConfiguration);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NoPointsFenced
        {
            get
            {
                // Tuple for the message used when no points are fenced.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.NoPointsFenced);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple ObjectCreationFailed
        {
            get
            {
                // Tuple for a generic object creation failure.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ObjectCreationFailed);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple Toolbar
        {
            get
            {
                // The key is named Toolbar, but its text reports a failure to create the main
                // toolbar.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.Toolbar);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple ToolCreationFailed
        {
            get
            {
                // Tuple for a tool creation failure. The text takes the tool name as its argument.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ToolCreationFailed);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple ToolExecutionError
        {
            get
            {
                // Tuple for a tool execution failure whose text says the tool is stopped.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ToolExecutionError);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple UICommandCreationFailed
        {
            get
            {
                // Tuple for a UI command creation failure. The text takes the command name as its
                // argument.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.UICommandCreationFailed);
            }
        }
        
        /// <summary>
        ///    Looks up a tuple with the requested info.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple UIConfogurationFileNotFound
        {
            get
            {
                // The key keeps its spelling, because it must match the resource entry exactly.
                // Correcting it here alone would make the lookup return null.
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.UIConfogurationFileNotFound);
            }
        }

        /// <summary>
        ///    Formats the resource with the given identifier using the resource culture.
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string Format(string resourceId, params object[] args)
        {
            // The same culture drives both the text lookup and number or date formatting, so the
            // two always agree. An unknown resourceId makes GetString return null, and
            // string.Format then throws ArgumentNullException. Passing fewer arguments than the
            // text has placeholders throws FormatException.
            return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
        }

        /// <summary>
        ///    Formats the resource with the given identifier using the debug culture.
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string FormatDebug(string resourceId, params object[] args)
        {
            // Same as Format, but it uses CultureForDebug. Use this for log or diagnostic text
            // that should not vary with the user's UI culture.
            return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Ambiguous components..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string AmbiguousComponentsFormat()
        {
            // No arguments are passed, but string.Format still parses the text. Any brace in the
            // translated text must be doubled or the call throws FormatException.
            return string.Format(Culture, ResourceManager.GetString(AmbiguousComponents.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Ambiguous components..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string AmbiguousComponentsFormat(System.Globalization.CultureInfo overrideCulture)
        {
            // Uses the given culture instead of Culture for this single call. The static Culture
            // setting is left unchanged.
            return string.Format(overrideCulture, ResourceManager.GetString(AmbiguousComponents.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Ambiguous components..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string AmbiguousComponentsFormatDebug()
        {
            // Debug-culture variant. It reads CultureForDebug, which is rebuilt on each call when
            // unset.
            return string.Format(CultureForDebug, ResourceManager.GetString(AmbiguousComponents.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to load assembly..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string AssemblyLoadFailedFormat()
        {
            // The text has no placeholders, so no arguments are passed.
            return string.Format(Culture, ResourceManager.GetString(AssemblyLoadFailed.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to load assembly..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string AssemblyLoadFailedFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(AssemblyLoadFailed.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to load assembly..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string AssemblyLoadFailedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(AssemblyLoadFailed.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to load assembly.   {0}.
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string AssemblyLoadFailed1Format()
        {
            // Called with no arguments. An empty string fills {0}, so the text still formats.
            return string.Format(Culture, ResourceManager.GetString(AssemblyLoadFailed1.ResourceId, Culture), string.Empty);
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to load assembly.   {0}.
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string AssemblyLoadFailed1Format(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(AssemblyLoadFailed1.ResourceId, overrideCulture), string.Empty);
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to load assembly.   {0}.
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string AssemblyLoadFailed1FormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(AssemblyLoadFailed1.ResourceId, CultureForDebug), string.Empty);
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot find a file &apos;{0}&apos;..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string AssemblyNotFoundFormat(object arg0)
        {
            // arg0 fills {0}. Null is allowed and is written as an empty string.
            return string.Format(Culture, ResourceManager.GetString(AssemblyNotFound.ResourceId, Culture), arg0);
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot find a file &apos;{0}&apos;..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string AssemblyNotFoundFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(AssemblyNotFound.ResourceId, overrideCulture), arg0);
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot find a file &apos;{0}&apos;..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string AssemblyNotFoundFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(AssemblyNotFound.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot open configuration file.   Missing required sections..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string ConfigErrorFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(ConfigError.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot open configuration file.   Missing required sections..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string ConfigErrorFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ConfigError.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot open configuration file.   Missing required sections..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string ConfigErrorFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ConfigError.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot open configuration file.    Configuration may be corrupted..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string ConfigurationOpenFailedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(ConfigurationOpenFailed.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot open configuration file.    Configuration may be corrupted..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string ConfigurationOpenFailedFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ConfigurationOpenFailed.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot open configuration file.    Configuration may be corrupted..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string ConfigurationOpenFailedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ConfigurationOpenFailed.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to cannot create component of type &apos;{0}&apos;)..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string CreationFailedFormat(object arg0, object arg1)
        {
            // arg1 is passed so a translation may use {1}. Where the text references only {0},
            // string.Format ignores the extra argument.
            return string.Format(Culture, ResourceManager.GetString(CreationFailed.ResourceId, Culture), arg0, arg1);
        }

        /// <summary>
        ///    Looks up a localized string similar to cannot create component of type &apos;{0}&apos;)..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string CreationFailedFormat(System.Globalization.CultureInfo overrideCulture, object arg0, object arg1)
        {
            // Override-culture form of CreationFailedFormat. It takes the same two arguments and
            // follows the same placeholder rules.
            return string.Format(overrideCulture, ResourceManager.GetString(CreationFailed.ResourceId, overrideCulture), arg0, arg1);
        }

        /// <summary>
        ///    Looks up a localized string similar to cannot create component of type &apos;{0}&apos;)..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string CreationFailedFormatDebug(object arg0, object arg1)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(CreationFailed.ResourceId, CultureForDebug), arg0, arg1);
        }

        /// <summary>
        ///    Looks up a localized string similar to Only instances of IController-derived classes can be used as Controllers.    .
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidControllerFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidController.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Only instances of IController-derived classes can be used as Controllers.    .
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidControllerFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidController.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Only instances of IController-derived classes can be used as Controllers.    .
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string InvalidControllerFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidController.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Only instances of IDataModel-derived classes can be used as data models.    .
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidDataModelFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidDataModel.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Only instances of IDataModel-derived classes can be used as data models.    .
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidDataModelFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidDataModel.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Only instances of IDataModel-derived classes can be used as data models.    .
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string InvalidDataModelFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidDataModel.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot query component for the requested interface..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidInterfaceQueryFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidInterfaceQuery.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot query component for the requested interface..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidInterfaceQueryFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidInterfaceQuery.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot query component for the requested interface..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string InvalidInterfaceQueryFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidInterfaceQuery.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot create EntityID, EntityName, MenuAttribute, CommandName, CommandDescription or InitObject..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidMenuItemFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidMenuItem.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot create EntityID, EntityName, MenuAttribute, CommandName, CommandDescription or InitObject..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidMenuItemFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidMenuItem.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot create EntityID, EntityName, MenuAttribute, CommandName, CommandDescription or InitObject..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string InvalidMenuItemFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidMenuItem.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Invalid UI object factory &apos;{0}&apos;..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidUIObjectFactoryFormat(object arg0)
        {
            // arg0 is the factory identifier shown in quotes in the message.
            return string.Format(Culture, ResourceManager.GetString(InvalidUIObjectFactory.ResourceId, Culture), arg0);
        }

        /// <summary>
        ///    Looks up a localized string similar to Invalid UI object factory &apos;{0}&apos;..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidUIObjectFactoryFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidUIObjectFactory.ResourceId, overrideCulture), arg0);
        }

        /// <summary>
        ///    Looks up a localized string similar to Invalid UI object factory &apos;{0}&apos;..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string InvalidUIObjectFactoryFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidUIObjectFactory.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        ///    Looks up a localized string similar to Only instances of IView-derived classes can be used as content..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidViewFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidView.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Only instances of IView-derived classes can be used as content..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidViewFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidView.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Only instances of IView-derived classes can be used as content..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string InvalidViewFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidView.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Only instances of IViewModel-derived classes can be used as view models..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidViewModelFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidViewModel.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Only instances of IViewModel-derived classes can be used as view models..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string InvalidViewModelFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidViewModel.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Only instances of IViewModel-derived classes can be used as view models..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string InvalidViewModelFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidViewModel.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create MAIN view..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string MainViewCreationFailedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(MainViewCreationFailed.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create MAIN view..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string MainViewCreationFailedFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(MainViewCreationFailed.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create MAIN view..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string MainViewCreationFailedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(MainViewCreationFailed.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Missing MAIN view configuration section..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string MainViewSectionMissingFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(MainViewSectionMissing.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Missing MAIN view configuration section..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string MainViewSectionMissingFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(MainViewSectionMissing.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Missing MAIN view configuration section..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string MainViewSectionMissingFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(MainViewSectionMissing.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to The configuration doesn&apos;t specify controller configuration. Check application configuration file..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string MissingControllerConfigurationFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(MissingControllerConfiguration.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to The configuration doesn&apos;t specify controller configuration. Check application configuration file..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string MissingControllerConfigurationFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(MissingControllerConfiguration.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to The configuration doesn&apos;t specify controller configuration. Check application configuration file..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string MissingControllerConfigurationFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(MissingControllerConfiguration.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to No point fenced..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string NoPointsFencedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoPointsFenced.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to No point fenced..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string NoPointsFencedFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoPointsFenced.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to No point fenced..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string NoPointsFencedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoPointsFenced.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create object..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string ObjectCreationFailedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(ObjectCreationFailed.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create object..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string ObjectCreationFailedFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ObjectCreationFailed.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create object..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string ObjectCreationFailedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ObjectCreationFailed.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create MAIN toolbar..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string ToolbarFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(Toolbar.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create MAIN toolbar..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string ToolbarFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(Toolbar.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create MAIN toolbar..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string ToolbarFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(Toolbar.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create tool &apos;{0}&apos;..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string ToolCreationFailedFormat(object arg0)
        {
            // arg0 is the tool name. A translation may move it but must keep exactly one
            // placeholder numbered 0.
            return string.Format(Culture, ResourceManager.GetString(ToolCreationFailed.ResourceId, Culture), arg0);
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create tool &apos;{0}&apos;..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string ToolCreationFailedFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ToolCreationFailed.ResourceId, overrideCulture), arg0);
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create tool &apos;{0}&apos;..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string ToolCreationFailedFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ToolCreationFailed.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to execute tool.    Tool is stopped..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string ToolExecutionErrorFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(ToolExecutionError.ResourceId, Culture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to execute tool.    Tool is stopped..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string ToolExecutionErrorFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ToolExecutionError.ResourceId, overrideCulture));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to execute tool.    Tool is stopped..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string ToolExecutionErrorFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ToolExecutionError.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create UI command &apos;{0}&apos;..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string UICommandCreationFailedFormat(object arg0)
        {
            // arg0 is the command name inserted into the message.
            return string.Format(Culture, ResourceManager.GetString(UICommandCreationFailed.ResourceId, Culture), arg0);
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create UI command &apos;{0}&apos;..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string UICommandCreationFailedFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(UICommandCreationFailed.ResourceId, overrideCulture), arg0);
        }

        /// <summary>
        ///    Looks up a localized string similar to Failed to create UI command &apos;{0}&apos;..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string UICommandCreationFailedFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(UICommandCreationFailed.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot find a UI configuration file &apos;{0}&apos; (absolute path &apos;{1}&apos;)..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string UIConfogurationFileNotFoundFormat(object arg0, object arg1)
        {
            // arg0 is the configured file name and arg1 its absolute path. Both placeholders are
            // required, so passing the arguments in the wrong order swaps the two quoted values.
            return string.Format(Culture, ResourceManager.GetString(UIConfogurationFileNotFound.ResourceId, Culture), arg0, arg1);
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot find a UI configuration file &apos;{0}&apos; (absolute path &apos;{1}&apos;)..
        /// </summary>
        /// <returns>
        ///    The localized resource.
        /// </returns>
        internal static string UIConfogurationFileNotFoundFormat(System.Globalization.CultureInfo overrideCulture, object arg0, object arg1)
        {
            // Override-culture form. It takes the same two arguments in the same order.
            return string.Format(overrideCulture, ResourceManager.GetString(UIConfogurationFileNotFound.ResourceId, overrideCulture), arg0, arg1);
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot find a UI configuration file &apos;{0}&apos; (absolute path &apos;{1}&apos;)..
        /// </summary>
        /// <returns>
        ///    The localized resource for the debug culture.
        /// </returns>
        internal static string UIConfogurationFileNotFoundFormatDebug(object arg0, object arg1)
        {
            // Debug-culture form, for logging the unresolved and resolved paths.
            return string.Format(CultureForDebug, ResourceManager.GetString(UIConfogurationFileNotFound.ResourceId, CultureForDebug), arg0, arg1);
        }

        /// <summary>
        /// Contains the resource name constants compile time constants.
        /// </summary>
        internal class ResourceNames
        {
            /// <summary>
            ///    The compile time constant used to access the Ambiguous components. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Ambiguous components..
            /// </remarks>
            internal const string AmbiguousComponents = "AmbiguousComponents";
            
            /// <summary>
            ///    The compile time constant used to access the Failed to load assembly. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Failed to load assembly..
            /// </remarks>
            internal const string AssemblyLoadFailed = "AssemblyLoadFailed";
            
            /// <summary>
            ///    The compile time constant used to access the Failed to load assembly.   {0}. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Failed to load assembly.   {0}.
            /// </remarks>
            internal const string AssemblyLoadFailed1 = "AssemblyLoadFailed1";
            
            /// <summary>
            ///    The compile time constant used to access the Cannot find a file &apos;{0}&apos;. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Cannot find a file &apos;{0}&apos;..
            /// </remarks>
            internal const string AssemblyNotFound = "AssemblyNotFound";
            
            /// <summary>
            ///    The compile time constant used to access the Cannot open configuration file.   Missing required sections. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Cannot open configuration file.   Missing required sections..
            /// </remarks>
            internal const string ConfigError = "ConfigError";
            
            /// <summary>
            ///    The compile time constant used to access the Cannot open configuration file.    Configuration may be corrupted. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Cannot open configuration file.    Configuration may be corrupted..
            /// </remarks>
            internal const string ConfigurationOpenFailed = "ConfigurationOpenFailed";
            
            /// <summary>
            ///    The compile time constant used to access the cannot create component of type &apos;{0}&apos;) resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to cannot create component of type &apos;{0}&apos;)..
            /// </remarks>
            internal const string CreationFailed = "CreationFailed";
            
            /// <summary>
            ///    The compile time constant used to access the Only instances of IController-derived classes can be used as Controllers.    resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Only instances of IController-derived classes can be used as Controllers.    .
            /// </remarks>
            internal const string InvalidController = "InvalidController";
            
            /// <summary>
            ///    The compile time constant used to access the Only instances of IDataModel-derived classes can be used as data models.    resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Only instances of IDataModel-derived classes can be used as data models.    .
            /// </remarks>
            internal const string InvalidDataModel = "InvalidDataModel";
            
            /// <summary>
            ///    The compile time constant used to access the Cannot query component for the requested interface. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Cannot query component for the requested interface..
            /// </remarks>
            internal const string InvalidInterfaceQuery = "InvalidInterfaceQuery";
            
            /// <summary>
            ///    The compile time constant used to access the Cannot create EntityID, EntityName, MenuAttribute, CommandName, CommandDescription or InitObject. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Cannot create EntityID, EntityName, MenuAttribute, CommandName, CommandDescription or InitObject..
            /// </remarks>
            internal const string InvalidMenuItem = "InvalidMenuItem";
            
            /// <summary>
            ///    The compile time constant used to access the Invalid UI object factory &apos;{0}&apos;. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Invalid UI object factory &apos;{0}&apos;..
            /// </remarks>
            internal const string InvalidUIObjectFactory = "InvalidUIObjectFactory";
            
            /// <summary>
            ///    The compile time constant used to access the Only instances of IView-derived classes can be used as content. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Only instances of IView-derived classes can be used as content..
            /// </remarks>
            internal const string InvalidView = "InvalidView";
            
            /// <summary>
            ///    The compile time constant used to access the Only instances of IViewModel-derived classes can be used as view models. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Only instances of IViewModel-derived classes can be used as view models..
            /// </remarks>
            internal const string InvalidViewModel = "InvalidViewModel";
            
            /// <summary>
            ///    The compile time constant used to access the Failed to create MAIN view. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Failed to create MAIN view..
            /// </remarks>
            internal const string MainViewCreationFailed = "MainViewCreationFailed";
            
            /// <summary>
            ///    The compile time constant used to access the Missing MAIN view configuration section. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Missing MAIN view configuration section..
            /// </remarks>
            internal const string MainViewSectionMissing = "MainViewSectionMissing";
            
            /// <summary>
            ///    The compile time constant used to access the The configuration doesn&apos;t specify controller configuration. Check application configuration file. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to The configuration doesn&apos;t specify controller configuration. Check application configuration file..
            /// </remarks>
            internal const string MissingControllerConfiguration = "MissingControllerConfiguration";
            
            /// <summary>
            ///    The compile time constant used to access the No point fenced. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to No point fenced..
            /// </remarks>
            internal const string NoPointsFenced = "NoPointsFenced";
            
            /// <summary>
            ///    The compile time constant used to access the Failed to create object. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Failed to create object..
            /// </remarks>
            internal const string ObjectCreationFailed = "ObjectCreationFailed";
            
            /// <summary>
            ///    The compile time constant used to access the Failed to create MAIN toolbar. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Failed to create MAIN toolbar..
            /// </remarks>
            internal const string Toolbar = "Toolbar";
            
            /// <summary>
            ///    The compile time constant used to access the Failed to create tool &apos;{0}&apos;. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Failed to create tool &apos;{0}&apos;..
            /// </remarks>
            internal const string ToolCreationFailed = "ToolCreationFailed";
            
            /// <summary>
            ///    The compile time constant used to access the Failed to execute tool.    Tool is stopped. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Failed to execute tool.    Tool is stopped..
            /// </remarks>
            internal const string ToolExecutionError = "ToolExecutionError";
            
            /// <summary>
            ///    The compile time constant used to access the Failed to create UI command &apos;{0}&apos;. resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Failed to create UI command &apos;{0}&apos;..
            /// </remarks>
            internal const string UICommandCreationFailed = "UICommandCreationFailed";
            
            /// <summary>
            ///    The compile time constant used to access the Cannot find a UI configuration file &apos;{0}&apos; (absolute path &apos;{1}&apos;). resource.
            /// </summary>
            /// <remarks>
            ///    Looks up a localized string similar to Cannot find a UI configuration file &apos;{0}&apos; (absolute path &apos;{1}&apos;)..
            /// </remarks>
            internal const string UIConfogurationFileNotFound = "UIConfogurationFileNotFound";
        }
    }
}
