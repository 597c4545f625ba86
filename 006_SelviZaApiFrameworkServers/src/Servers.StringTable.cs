/*
 * Turns message keys into localized, formatted text drawn from the string resources embedded in
 * this assembly. Every lookup goes through one lazily created ResourceManager, which is built
 * under a lock the first time any message is requested. Each message has a property that packages
 * its key with this assembly. Each message also has three formatting methods: one uses the
 * configurable Culture, one takes an explicit culture, and one uses CultureForDebug. The two
 * culture settings are static, so a value assigned to either one applies to every thread and every
 * later call until it is reassigned.
 */
namespace SelviZa.ApiFramework.Servers
{
	using SelviZa.Exceptions;
	using System.Resources;
	using System.Reflection;
	using System.Globalization;
	using System.ComponentModel;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
	[global::System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = true)]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class StringTable
	{
		#region Static Fields
		/// <summary>
		/// Stays null until the ResourceManager getter first runs. It is written only inside the
		/// lock and is never replaced once set.
		/// </summary>
		private static ResourceManager _resourceManager;
		/// <summary>
		/// Lock object for the one-time creation of _resourceManager. It is allocated on first
		/// demand and never reset.
		/// </summary>
		private static object _internalSyncObject;
		/// <summary>
		/// Null means each call follows the calling thread's CurrentUICulture. A non-null value set
		/// through Culture overrides that for all threads.
		/// </summary>
		private static CultureInfo _resourceCulture;
		/// <summary>
		/// Null means the invariant culture is used. A non-null value set through CultureForDebug
		/// replaces it for every FormatDebug-style call.
		/// </summary>
		private static CultureInfo _debugCulture;
		#endregion

		#region Constructors
		/// <summary>
		/// Every member is static, so an instance carries no state and this constructor does
		/// nothing.
		/// </summary>
		internal StringTable() {}
		#endregion

		#region Properties
		/// <summary>
		/// Lazily created object that ResourceManager locks on while it builds the manager.
		/// </summary>
		internal static object InternalSyncObject 
		{
			get
			{
				// Fast path: after the first successful creation this check fails and the stored
				// object is returned without any interlocked operation.
				if (object.ReferenceEquals(StringTable._internalSyncObject, null))
				{
					// CompareExchange stores the new object only if the field is still null. If
					// two threads race, both allocate, but only one object is kept and the other
					// is dropped. Both threads then agree on the lock because the return rereads
					// the field rather than returning their own allocation.
					System.Threading.Interlocked.CompareExchange(ref StringTable._internalSyncObject, new object(), null);
				}
				// Returns the stored field, not the object allocated above, so every caller sees
				// the single winning instance.
				return StringTable._internalSyncObject;
			}
		}

		/// <summary>
		/// EditorBrowsableState.Advanced only hides the member from default IntelliSense lists. It
		/// has no effect at run time.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager 
		{
			get
			{
				// This unlocked check lets every call after creation skip the lock entirely.
				if (object.ReferenceEquals(StringTable._resourceManager, null))
				{
					// InternalSyncObject returns the same instance on every read once it exists,
					// so this Enter and the Exit in the finally block act on the same monitor even
					// though each one reads the property separately.
					global::System.Threading.Monitor.Enter(InternalSyncObject);
					// The try/finally releases the monitor even if the ResourceManager constructor
					// throws, so a failed first attempt does not block later callers.
					try
					{
						// Second check under the lock. Another thread may have finished creating
						// the manager between the unlocked check and acquiring the monitor, and
						// skipping this recheck would build a second manager that overwrites the
						// first.
						if (object.ReferenceEquals(StringTable._resourceManager, null))
						{
							// The base name must match the embedded resource's full name in this
							// assembly. If it does not match, construction still succeeds, but the
							// first GetString throws MissingManifestResourceException.
							// Interlocked.Exchange publishes the reference with a full fence, so a
							// thread taking the unlocked fast path never sees a partly built
							// object.
							System.Threading.Interlocked.Exchange(ref _resourceManager, new ResourceManager("SelviZa.ApiFramework.Servers.StringTable", typeof(StringTable).Assembly));
						}
					}
					finally
					{
						global::System.Threading.Monitor.Exit(InternalSyncObject);
					}
				}
				// Rereads the field, so threads that waited on the lock return the instance
				// another thread created.
				return StringTable._resourceManager;
			}
		}

		/// <summary>
		/// Culture used by the FormatDebug-style methods for both the resource lookup and the
		/// argument formatting.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		internal static CultureInfo CultureForDebug 
		{
			get
			{
				// When nothing has been assigned, each read builds a fresh CultureInfo("") (the
				// invariant culture) instead of caching it in the field, so the field stays null
				// until the setter runs.
				if (object.ReferenceEquals(StringTable._debugCulture, null))
				{
					return new CultureInfo("");
				}
				return StringTable._debugCulture;
			}
			set
			{
				// Assigning null goes back to the invariant default on the next read.
				StringTable._debugCulture = value;
			}
		}

		/// <summary>
		/// Culture used by Format and by the per-message methods that take no culture argument.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture 
		{
			get
			{
				// With no override, the culture is taken from the calling thread at the moment of
				// the call. Two threads with different UI cultures can therefore get different
				// text from the same method. For example, a thread on de-DE looks up de-DE, then
				// de, then the neutral resources.
				if (object.ReferenceEquals(_resourceCulture, null))
				{
					return CultureInfo.CurrentUICulture;
				}
				return _resourceCulture;
			}
			set
			{
				// This static assignment changes the culture for every thread at once. Setting it
				// back to null restores the per-thread CurrentUICulture behaviour.
				StringTable._resourceCulture = value;
			}
		}

		/// <summary>
		/// Each message property builds a new ResourceInfoTuple on every read from this assembly,
		/// the short name "StringTable" and the matching ResourceNames constant. Nothing is cached,
		/// so every Format call allocates one tuple just to read its ResourceId.
		/// </summary>
		internal static ResourceInfoTuple AssemblyLoadFailed { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.AssemblyLoadFailed); } }
		internal static ResourceInfoTuple BadConfigSection { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.BadConfigSection); } }
		internal static ResourceInfoTuple ConfigParseFailure { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ConfigParseFailure); } }
		internal static ResourceInfoTuple ConnectedTo { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ConnectedTo); } }
		internal static ResourceInfoTuple ConnectToServiceFailed { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ConnectToServiceFailed); } }
		internal static ResourceInfoTuple ConstructedService { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ConstructedService); } }
		internal static ResourceInfoTuple ConstructorNotFound { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ConstructorNotFound); } }
		internal static ResourceInfoTuple CouldNotConnectTo { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.CouldNotConnectTo); } }
		internal static ResourceInfoTuple DoneLoadingServicesGroup { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.DoneLoadingServicesGroup); } }
		internal static ResourceInfoTuple DoneReadingRemoteManagers { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.DoneReadingRemoteManagers); } }
		/// <summary>
		/// DuplicateManager is one of the messages whose formatting methods take no arguments,
		/// together with LoggerFailure, ManagerAlreadyStarted, ManagerStartupFailed, ObjectClosed
		/// and the three Server failure messages.
		/// </summary>
		internal static ResourceInfoTuple DuplicateManager { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.DuplicateManager); } }
		internal static ResourceInfoTuple LoadingServicesCollection { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.LoadingServicesCollection); } }
		internal static ResourceInfoTuple LoadingServicesGroup { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.LoadingServicesGroup); } }
		internal static ResourceInfoTuple LogFailureMessage { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.LogFailureMessage); } }
		internal static ResourceInfoTuple LoggerFailure { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.LoggerFailure); } }
		internal static ResourceInfoTuple ManagerAlreadyStarted { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ManagerAlreadyStarted); } }
		internal static ResourceInfoTuple ManagerStartupFailed { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ManagerStartupFailed); } }
		/// <summary>
		/// Lookups are by exact key name. A ResourceNames constant that matches no entry in the
		/// resource file makes GetString return null, and the string.Format call in that message's
		/// methods then throws ArgumentNullException.
		/// </summary>
		internal static ResourceInfoTuple MultiplePlugInsWithName { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.MultiplePlugInsWithName); } }
		internal static ResourceInfoTuple NoRemoteManagers { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.NoRemoteManagers); } }
		internal static ResourceInfoTuple NoServiceInterface { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.NoServiceInterface); } }
		internal static ResourceInfoTuple NoServicesGroup { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.NoServicesGroup); } }
		internal static ResourceInfoTuple ObjectClosed { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ObjectClosed); } }
		internal static ResourceInfoTuple OnStartMessage { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.OnStartMessage); } }
		internal static ResourceInfoTuple OnStopMessage { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.OnStopMessage); } }
		internal static ResourceInfoTuple PlugInConstructionFailed { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.PlugInConstructionFailed); } }
		internal static ResourceInfoTuple PlugInTypeNotFound { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.PlugInTypeNotFound); } }
		internal static ResourceInfoTuple ReadingRemoteManagers { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ReadingRemoteManagers); } }
		internal static ResourceInfoTuple ReadRemoteManagerUrl { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ReadRemoteManagerUrl); } }
		internal static ResourceInfoTuple RegisteredChannel { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.RegisteredChannel); } }
		/// <summary>
		/// RegisteredWellKnownService is the only message here whose methods pass three arguments,
		/// filling {0} through {2}.
		/// </summary>
		internal static ResourceInfoTuple RegisteredWellKnownService { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.RegisteredWellKnownService); } }
		internal static ResourceInfoTuple RegisteringService { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.RegisteringService); } }
		internal static ResourceInfoTuple ServerFailure { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ServerFailure); } }
		internal static ResourceInfoTuple ServerShutdownFailure { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ServerShutdownFailure); } }
		internal static ResourceInfoTuple ServerStartupFailure { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.ServerStartupFailure); } }
		/// <summary>
		/// To add a message, add a property like these, a ResourceNames constant equal to the key
		/// in the resource file, and the three formatting methods. The key must match exactly,
		/// because a missing key surfaces only when a message is first formatted.
		/// </summary>
		internal static ResourceInfoTuple StartedInDirectory { get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", ResourceNames.StartedInDirectory); } }
		#endregion

		#region Member Functions
		/// <summary>
		/// Generic entry point that takes the raw key, for example ResourceNames.ConnectedTo,
		/// rather than a tuple. Culture is read twice, so a concurrent change to Culture between
		/// the two reads could look up the text in one culture and format the arguments in another.
		/// If the key is unknown, GetString yields null and string.Format throws
		/// ArgumentNullException.
		/// </summary>
		internal static string Format(string resourceId, params object[] args)
		{
			return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
		}

		/// <summary>
		/// Same as Format but uses CultureForDebug. By default 1234.5 renders as "1234.5" whatever
		/// the machine's settings are, which keeps log text stable across locales.
		/// </summary>
		internal static string FormatDebug(string resourceId, params object[] args)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
		}

		/// <summary>
		/// Reads the AssemblyLoadFailed property to get a tuple, takes its ResourceId, looks the
		/// text up in Culture and fills {0} and {1} with arg0 and arg1. A null argument renders as
		/// an empty string, and a template that referenced {2} would throw FormatException because
		/// only two values are supplied.
		/// </summary>
		internal static string AssemblyLoadFailedFormat(object arg0, object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(AssemblyLoadFailed.ResourceId, Culture), arg0, arg1);
		}

		/// <summary>
		/// The explicit culture drives both the text lookup and the formatting. Passing null makes
		/// GetString fall back to the thread's CurrentUICulture and string.Format fall back to
		/// CurrentCulture, which can be two different cultures.
		/// </summary>
		internal static string AssemblyLoadFailedFormat(CultureInfo overrideCulture, object arg0, object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(AssemblyLoadFailed.ResourceId, overrideCulture), arg0, arg1);
		}

		/// <summary>
		/// Uses CultureForDebug so diagnostic output does not follow the user's language unless
		/// CultureForDebug has been assigned.
		/// </summary>
		internal static string AssemblyLoadFailedFormatDebug(object arg0, object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(AssemblyLoadFailed.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// Two values fill {0} and {1}. As with every method here, a missing key or a template with
		/// an unmatched brace fails only when this call runs.
		/// </summary>
		internal static string BadConfigSectionFormat(object arg0, object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(BadConfigSection.ResourceId, Culture), arg0, arg1);
		}

		internal static string BadConfigSectionFormat(CultureInfo overrideCulture, object arg0, object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(BadConfigSection.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string BadConfigSectionFormatDebug(object arg0, object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(BadConfigSection.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// One value fills {0}. For example, a placeholder written as {0:N0} with arg0 = 1234567
		/// renders "1,234,567" under en-US and "1.234.567" under de-DE, because Culture is also the
		/// format provider.
		/// </summary>
		internal static string ConfigParseFailureFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(ConfigParseFailure.ResourceId, Culture), arg0);
		}

		/// <summary>
		/// The override culture also selects which localized resource set is searched, falling back
		/// to parent cultures and then the neutral resources when a culture has no entry for this
		/// key.
		/// </summary>
		internal static string ConfigParseFailureFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(ConfigParseFailure.ResourceId, overrideCulture), arg0);
		}

		internal static string ConfigParseFailureFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(ConfigParseFailure.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// One value fills {0}. The culture is read at call time, so the same arg0 can produce
		/// different text on threads with different UI cultures.
		/// </summary>
		internal static string ConnectedToFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(ConnectedTo.ResourceId, Culture), arg0);
		}

		internal static string ConnectedToFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(ConnectedTo.ResourceId, overrideCulture), arg0);
		}

		internal static string ConnectedToFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(ConnectedTo.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// One-argument message. arg0 is formatted using its IFormattable implementation when it
		/// has one, and otherwise its ToString result is inserted.
		/// </summary>
		internal static string ConnectToServiceFailedFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(ConnectToServiceFailed.ResourceId, Culture), arg0);
		}

		internal static string ConnectToServiceFailedFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(ConnectToServiceFailed.ResourceId, overrideCulture), arg0);
		}

		internal static string ConnectToServiceFailedFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(ConnectToServiceFailed.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// One-argument message, looked up in Culture.
		/// </summary>
		internal static string ConstructedServiceFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(ConstructedService.ResourceId, Culture), arg0);
		}

		internal static string ConstructedServiceFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(ConstructedService.ResourceId, overrideCulture), arg0);
		}

		internal static string ConstructedServiceFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(ConstructedService.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// Two-argument message. The order matters: arg0 goes into {0} and arg1 into {1}, and each
		/// may appear any number of times in the template.
		/// </summary>
		internal static string ConstructorNotFoundFormat(object arg0, object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(ConstructorNotFound.ResourceId, Culture), arg0, arg1);
		}

		internal static string ConstructorNotFoundFormat(CultureInfo overrideCulture, object arg0, object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(ConstructorNotFound.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string ConstructorNotFoundFormatDebug(object arg0, object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(ConstructorNotFound.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// Two values fill {0} and {1}. Extra placeholders in a localized translation would throw
		/// FormatException only for users of that culture.
		/// </summary>
		internal static string CouldNotConnectToFormat(object arg0, object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(CouldNotConnectTo.ResourceId, Culture), arg0, arg1);
		}

		internal static string CouldNotConnectToFormat(CultureInfo overrideCulture, object arg0, object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(CouldNotConnectTo.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string CouldNotConnectToFormatDebug(object arg0, object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(CouldNotConnectTo.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// One-argument message, formatted under Culture.
		/// </summary>
		internal static string DoneLoadingServicesGroupFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(DoneLoadingServicesGroup.ResourceId, Culture), arg0);
		}

		internal static string DoneLoadingServicesGroupFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(DoneLoadingServicesGroup.ResourceId, overrideCulture), arg0);
		}

		internal static string DoneLoadingServicesGroupFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(DoneLoadingServicesGroup.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// One-argument message. A numeric arg0 picks up Culture's digit grouping only if the
		/// template gives it a format such as N0.
		/// </summary>
		internal static string DoneReadingRemoteManagersFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(DoneReadingRemoteManagers.ResourceId, Culture), arg0);
		}

		internal static string DoneReadingRemoteManagersFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(DoneReadingRemoteManagers.ResourceId, overrideCulture), arg0);
		}

		internal static string DoneReadingRemoteManagersFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(DoneReadingRemoteManagers.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// Takes no arguments but still goes through string.Format, so any literal brace in the
		/// text must be doubled. A stray {0} throws FormatException because the argument array is
		/// empty.
		/// </summary>
		internal static string DuplicateManagerFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(DuplicateManager.ResourceId, Culture));
		}

		/// <summary>
		/// Zero-argument form with an explicit culture. Here the culture only chooses which
		/// translation is returned, since there are no values to format.
		/// </summary>
		internal static string DuplicateManagerFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(DuplicateManager.ResourceId, overrideCulture));
		}

		/// <summary>
		/// Zero-argument debug form that returns the CultureForDebug translation, which is the
		/// invariant or neutral text unless CultureForDebug has been assigned.
		/// </summary>
		internal static string DuplicateManagerFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(DuplicateManager.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// One-argument message, looked up in Culture.
		/// </summary>
		internal static string LoadingServicesCollectionFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(LoadingServicesCollection.ResourceId, Culture), arg0);
		}

		internal static string LoadingServicesCollectionFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(LoadingServicesCollection.ResourceId, overrideCulture), arg0);
		}

		internal static string LoadingServicesCollectionFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(LoadingServicesCollection.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// One-argument message, formatted under Culture.
		/// </summary>
		internal static string LoadingServicesGroupFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(LoadingServicesGroup.ResourceId, Culture), arg0);
		}

		internal static string LoadingServicesGroupFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(LoadingServicesGroup.ResourceId, overrideCulture), arg0);
		}

		internal static string LoadingServicesGroupFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(LoadingServicesGroup.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// Two values fill {0} and {1}, resolved through the same lazily created ResourceManager as
		/// every other message.
		/// </summary>
		internal static string LogFailureMessageFormat(object arg0, object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(LogFailureMessage.ResourceId, Culture), arg0, arg1);
		}

		internal static string LogFailureMessageFormat(CultureInfo overrideCulture, object arg0, object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(LogFailureMessage.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string LogFailureMessageFormatDebug(object arg0, object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(LogFailureMessage.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// Zero-argument message. The only work it does is the resource lookup plus a string.Format
		/// pass that collapses doubled braces.
		/// </summary>
		internal static string LoggerFailureFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(LoggerFailure.ResourceId, Culture));
		}

		internal static string LoggerFailureFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(LoggerFailure.ResourceId, overrideCulture));
		}

		internal static string LoggerFailureFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(LoggerFailure.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// Zero-argument message using Culture.
		/// </summary>
		internal static string ManagerAlreadyStartedFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(ManagerAlreadyStarted.ResourceId, Culture));
		}

		internal static string ManagerAlreadyStartedFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(ManagerAlreadyStarted.ResourceId, overrideCulture));
		}

		internal static string ManagerAlreadyStartedFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(ManagerAlreadyStarted.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// Zero-argument message using Culture.
		/// </summary>
		internal static string ManagerStartupFailedFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(ManagerStartupFailed.ResourceId, Culture));
		}

		internal static string ManagerStartupFailedFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(ManagerStartupFailed.ResourceId, overrideCulture));
		}

		internal static string ManagerStartupFailedFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(ManagerStartupFailed.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// One-argument message that fills {0}.
		/// </summary>
		internal static string MultiplePlugInsWithNameFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(MultiplePlugInsWithName.ResourceId, Culture), arg0);
		}

		internal static string MultiplePlugInsWithNameFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(MultiplePlugInsWithName.ResourceId, overrideCulture), arg0);
		}

		internal static string MultiplePlugInsWithNameFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(MultiplePlugInsWithName.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// One-argument message that fills {0}.
		/// </summary>
		internal static string NoRemoteManagersFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(NoRemoteManagers.ResourceId, Culture), arg0);
		}

		internal static string NoRemoteManagersFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(NoRemoteManagers.ResourceId, overrideCulture), arg0);
		}

		internal static string NoRemoteManagersFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(NoRemoteManagers.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// Two values fill {0} and {1}.
		/// </summary>
		internal static string NoServiceInterfaceFormat(object arg0, object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(NoServiceInterface.ResourceId, Culture), arg0, arg1);
		}

		internal static string NoServiceInterfaceFormat(CultureInfo overrideCulture, object arg0, object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(NoServiceInterface.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string NoServiceInterfaceFormatDebug(object arg0, object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(NoServiceInterface.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// One-argument message looked up in Culture.
		/// </summary>
		internal static string NoServicesGroupFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(NoServicesGroup.ResourceId, Culture), arg0);
		}

		internal static string NoServicesGroupFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(NoServicesGroup.ResourceId, overrideCulture), arg0);
		}

		internal static string NoServicesGroupFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(NoServicesGroup.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// Zero-argument message. A doubled brace in the text comes out as a single brace.
		/// </summary>
		internal static string ObjectClosedFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(ObjectClosed.ResourceId, Culture));
		}

		internal static string ObjectClosedFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(ObjectClosed.ResourceId, overrideCulture));
		}

		internal static string ObjectClosedFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(ObjectClosed.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// One-argument message. When Culture is unset, the text follows the CurrentUICulture of
		/// whichever thread makes this call.
		/// </summary>
		internal static string OnStartMessageFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(OnStartMessage.ResourceId, Culture), arg0);
		}

		internal static string OnStartMessageFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(OnStartMessage.ResourceId, overrideCulture), arg0);
		}

		internal static string OnStartMessageFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(OnStartMessage.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// One-argument message, formatted with the same culture it is looked up in.
		/// </summary>
		internal static string OnStopMessageFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(OnStopMessage.ResourceId, Culture), arg0);
		}

		internal static string OnStopMessageFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(OnStopMessage.ResourceId, overrideCulture), arg0);
		}

		internal static string OnStopMessageFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(OnStopMessage.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// One-argument message that fills {0}.
		/// </summary>
		internal static string PlugInConstructionFailedFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(PlugInConstructionFailed.ResourceId, Culture), arg0);
		}

		internal static string PlugInConstructionFailedFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(PlugInConstructionFailed.ResourceId, overrideCulture), arg0);
		}

		internal static string PlugInConstructionFailedFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(PlugInConstructionFailed.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// Two values fill {0} and {1}.
		/// </summary>
		internal static string PlugInTypeNotFoundFormat(object arg0, object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(PlugInTypeNotFound.ResourceId, Culture), arg0, arg1);
		}

		internal static string PlugInTypeNotFoundFormat(CultureInfo overrideCulture, object arg0, object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(PlugInTypeNotFound.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string PlugInTypeNotFoundFormatDebug(object arg0, object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(PlugInTypeNotFound.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// One-argument message using Culture.
		/// </summary>
		internal static string ReadingRemoteManagersFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(ReadingRemoteManagers.ResourceId, Culture), arg0);
		}

		internal static string ReadingRemoteManagersFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(ReadingRemoteManagers.ResourceId, overrideCulture), arg0);
		}

		internal static string ReadingRemoteManagersFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(ReadingRemoteManagers.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// One-argument message. arg0 is inserted as given, since the template, not this method,
		/// decides its format.
		/// </summary>
		internal static string ReadRemoteManagerUrlFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(ReadRemoteManagerUrl.ResourceId, Culture), arg0);
		}

		internal static string ReadRemoteManagerUrlFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(ReadRemoteManagerUrl.ResourceId, overrideCulture), arg0);
		}

		internal static string ReadRemoteManagerUrlFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(ReadRemoteManagerUrl.ResourceId, CultureForDebug), arg0);
		}

		/// <summary>
		/// Two-argument message, with {0} taking arg0 and {1} taking arg1.
		/// </summary>
		internal static string RegisteredChannelFormat(object arg0, object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(RegisteredChannel.ResourceId, Culture), arg0, arg1);
		}

		internal static string RegisteredChannelFormat(CultureInfo overrideCulture, object arg0, object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(RegisteredChannel.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string RegisteredChannelFormatDebug(object arg0, object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(RegisteredChannel.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// Three values fill {0}, {1} and {2}, the widest argument list in this class. A
		/// translation that referenced {3} would throw FormatException.
		/// </summary>
		internal static string RegisteredWellKnownServiceFormat(object arg0, object arg1, object arg2)
		{
			return string.Format(Culture, ResourceManager.GetString(RegisteredWellKnownService.ResourceId, Culture), arg0, arg1, arg2);
		}

		/// <summary>
		/// Three-argument form whose explicit culture controls both the translation and how each of
		/// the three values is formatted.
		/// </summary>
		internal static string RegisteredWellKnownServiceFormat(CultureInfo overrideCulture, object arg0, object arg1, object arg2)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(RegisteredWellKnownService.ResourceId, overrideCulture), arg0, arg1, arg2);
		}

		/// <summary>
		/// Three-argument form that uses CultureForDebug for both the lookup and the formatting.
		/// </summary>
		internal static string RegisteredWellKnownServiceFormatDebug(object arg0, object arg1, object arg2)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(RegisteredWellKnownService.ResourceId, CultureForDebug), arg0, arg1, arg2);
		}

		/// <summary>
		/// Two-argument message using Culture.
		/// </summary>
		internal static string RegisteringServiceFormat(object arg0, object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(RegisteringService.ResourceId, Culture), arg0, arg1);
		}

		internal static string RegisteringServiceFormat(CultureInfo overrideCulture, object arg0, object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(RegisteringService.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string RegisteringServiceFormatDebug(object arg0, object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(RegisteringService.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// Zero-argument message. The first call from anywhere in the class creates the
		/// ResourceManager, so this may be the call that pays that cost.
		/// </summary>
		internal static string ServerFailureFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(ServerFailure.ResourceId, Culture));
		}

		internal static string ServerFailureFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(ServerFailure.ResourceId, overrideCulture));
		}

		internal static string ServerFailureFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(ServerFailure.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// Zero-argument message using Culture.
		/// </summary>
		internal static string ServerShutdownFailureFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(ServerShutdownFailure.ResourceId, Culture));
		}

		internal static string ServerShutdownFailureFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(ServerShutdownFailure.ResourceId, overrideCulture));
		}

		internal static string ServerShutdownFailureFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(ServerShutdownFailure.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// Zero-argument message using Culture.
		/// </summary>
		internal static string ServerStartupFailureFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(ServerStartupFailure.ResourceId, Culture));
		}

		internal static string ServerStartupFailureFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(ServerStartupFailure.ResourceId, overrideCulture));
		}

		internal static string ServerStartupFailureFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(ServerStartupFailure.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// One-argument message. A path-like arg0 is inserted unchanged, because culture formatting
		/// affects only IFormattable values.
		/// </summary>
		internal static string StartedInDirectoryFormat(object arg0)
		{
			return string.Format(Culture, ResourceManager.GetString(StartedInDirectory.ResourceId, Culture), arg0);
		}

		/// <summary>
		/// The explicit culture selects the translation of this message. A null culture falls back
		/// to the thread's cultures as described for the other override methods.
		/// </summary>
		internal static string StartedInDirectoryFormat(CultureInfo overrideCulture, object arg0)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(StartedInDirectory.ResourceId, overrideCulture), arg0);
		}

		/// <summary>
		/// Debug form of the one-argument message, filling {0} under CultureForDebug.
		/// </summary>
		internal static string StartedInDirectoryFormatDebug(object arg0)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(StartedInDirectory.ResourceId, CultureForDebug), arg0);
		}
		#endregion

		#region ResourceNames Class
		/// <summary>Contains resource names.</summary>
		internal class ResourceNames
		{
			/// <summary>AssemblyLoadFailed resource name.</summary>
			internal const string AssemblyLoadFailed = "AssemblyLoadFailed";
			/// <summary>BadConfigSection resource name.</summary>
			internal const string BadConfigSection = "BadConfigSection";
			/// <summary>ConfigParseFailure resource name.</summary>
			internal const string ConfigParseFailure = "ConfigParseFailure";
			/// <summary>ConnectedTo resource name.</summary>
			internal const string ConnectedTo = "ConnectedTo";
			/// <summary>ConnectToServiceFailed resource name.</summary>
			internal const string ConnectToServiceFailed = "ConnectToServiceFailed";
			/// <summary>ConstructedService resource name.</summary>
			internal const string ConstructedService = "ConstructedService";
			/// <summary>ConstructorNotFound resource name.</summary>
			internal const string ConstructorNotFound = "ConstructorNotFound";
			/// <summary>CouldNotConnectTo resource name.</summary>
			internal const string CouldNotConnectTo = "CouldNotConnectTo";
			/// <summary>DoneLoadingServicesGroup resource name.</summary>
			internal const string DoneLoadingServicesGroup = "DoneLoadingServicesGroup";
			/// <summary>DoneReadingRemoteManagers resource name.</summary>
			internal const string DoneReadingRemoteManagers = "DoneReadingRemoteManagers";
			/// <summary>DuplicateManager resource name.</summary>
			internal const string DuplicateManager = "DuplicateManager";
			/// <summary>LoadingServicesCollection resource name.</summary>
			internal const string LoadingServicesCollection = "LoadingServicesCollection";
			/// <summary>LoadingServicesGroup resource name.</summary>
			internal const string LoadingServicesGroup = "LoadingServicesGroup";
			/// <summary>LogFailureMessage resource name.</summary>
			internal const string LogFailureMessage = "LogFailureMessage";
			/// <summary>LoggerFailure resource name.</summary>
			internal const string LoggerFailure = "LoggerFailure";
			/// <summary>ManagerAlreadyStarted resource name.</summary>
			internal const string ManagerAlreadyStarted = "ManagerAlreadyStarted";
			/// <summary>ManagerStartupFailed resource name.</summary>
			internal const string ManagerStartupFailed = "ManagerStartupFailed";
			/// <summary>MultiplePlugInsWithName resource name.</summary>
			internal const string MultiplePlugInsWithName = "MultiplePlugInsWithName";
			/// <summary>NoRemoteManagers resource name.</summary>
			internal const string NoRemoteManagers = "NoRemoteManagers";
			/// <summary>NoServiceInterface resource name.</summary>
			internal const string NoServiceInterface = "NoServiceInterface";
			/// <summary>NoServicesGroup resource name.</summary>
			internal const string NoServicesGroup = "NoServicesGroup";
			/// <summary>ObjectClosed resource name.</summary>
			internal const string ObjectClosed = "ObjectClosed";
			/// <summary>OnStartMessage resource name.</summary>
			internal const string OnStartMessage = "OnStartMessage";
			/// <summary>OnStopMessage resource name.</summary>
			internal const string OnStopMessage = "OnStopMessage";
			/// <summary>PlugInConstructionFailed resource name.</summary>
			internal const string PlugInConstructionFailed = "PlugInConstructionFailed";
			/// <summary>PlugInTypeNotFound resource name.</summary>
			internal const string PlugInTypeNotFound = "PlugInTypeNotFound";
			/// <summary>ReadingRemoteManagers resource name.</summary>
			internal const string ReadingRemoteManagers = "ReadingRemoteManagers";
			/// <summary>ReadRemoteManagerUrl resource name.</summary>
			internal const string ReadRemoteManagerUrl = "ReadRemoteManagerUrl";
			/// <summary>RegisteredChannel resource name.</summary>
			internal const string RegisteredChannel = "RegisteredChannel";
			/// <summary>RegisteredWellKnownService resource name.</summary>
			internal const string RegisteredWellKnownService = "RegisteredWellKnownService";
			/// <summary>RegisteringService resource name.</summary>
			internal const string RegisteringService = "RegisteringService";
			/// <summary>ServerFailure resource name.</summary>
			internal const string ServerFailure = "ServerFailure";
			/// <summary>ServerShutdownFailure resource name.</summary>
			internal const string ServerShutdownFailure = "ServerShutdownFailure";
			/// <summary>ServerStartupFailure resource name.</summary>
			internal const string ServerStartupFailure = "ServerStartupFailure";
			/// <summary>StartedInDirectory resource name.</summary>
			internal const string StartedInDirectory = "StartedInDirectory";
		}
		#endregion
	}
}
