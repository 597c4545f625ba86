/*
 * Supplies localized message text for the geometry code by looking up named strings in an embedded
 * resource table and filling their placeholders with string.Format. A single ResourceManager
 * serves every lookup. It is created lazily, under a lock on a shared sync object, the first time
 * the ResourceManager property is read. Each message has three formatters: one uses Culture (an
 * override if set, else the current UI culture), one takes an explicit culture, and one uses
 * CultureForDebug. In every formatter the same culture picks the resource text in GetString and
 * renders the arguments in string.Format. ResourceNames holds the keys, and the ResourceInfoTuple
 * properties bundle the assembly, the table name and a key.
 */
namespace SelviZa.Geometry
{
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Reflection;
	using System.Resources;
	using SelviZa.Exceptions;

	/// <summary>
	/// Every member except the empty constructor is static, so an instance carries no state.
	/// DebuggerNonUserCode makes the debugger step over these members, and EditorBrowsable Advanced
	/// hides the marked properties from ordinary member lists.
	/// </summary>
	[
		GeneratedCode(@"DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0"),
		ObfuscationAttribute(ApplyToMembers = true, Exclude = true),
		DebuggerNonUserCode
	]
	internal class StringTable
	{
		/// <summary>
		/// Null until the ResourceManager getter first runs. The getter writes it only while it is
		/// null, so once set it is never replaced.
		/// </summary>
		private static ResourceManager _resourceManager;
		/// <summary>
		/// Lock object, filled in on the first read of InternalSyncObject. It stays the same object
		/// for the rest of the process.
		/// </summary>
		private static object _internalSyncObject;
		/// <summary>
		/// Null means each read of Culture follows the calling thread's current UI culture. Because
		/// the field is static, setting it changes the culture for every thread at once.
		/// </summary>
		private static CultureInfo _resourceCulture;
		/// <summary>
		/// Null means each read of CultureForDebug builds a new culture from an empty name.
		/// </summary>
		private static CultureInfo _debugCulture;

		internal StringTable()
		{
		}

		/// <summary>
		/// The ResourceManager getter locks on this object, so every thread must see the same
		/// instance. If two threads had different lock objects, both could build a manager at the
		/// same time.
		/// </summary>
		internal static object InternalSyncObject
		{
			get
			{
				if (ReferenceEquals(_internalSyncObject, null))
				{
					// CompareExchange installs the new object only if the field is still null. If
					// two threads race, the loser's object is discarded and both go on to use the
					// winner's.
					System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
				}
				// The field is read again after the exchange, so it returns whichever object won
				// the race, not necessarily the one this thread created.
				return _internalSyncObject;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				// Double-checked creation. This first check skips the lock entirely once the
				// manager exists, which is the common path.
				if (ReferenceEquals(_resourceManager, null))
				{
					// Enter is called before the try. If acquiring the lock throws, the finally
					// block then does not try to release a lock that was never taken.
					System.Threading.Monitor.Enter(InternalSyncObject);
					try
					{
						// The second check is needed because a thread that waited on the lock may
						// find that the previous holder has already built the manager. Without it,
						// a second manager would replace the first.
						if (ReferenceEquals(_resourceManager, null))
						{
							// The manager looks for the table under this full name in the assembly
							// that holds StringTable. If the namespace or the resource file is
							// renamed without updating this name, every GetString call throws
							// MissingManifestResourceException.
							System.Threading.Interlocked.Exchange(
								// ReSharper disable AssignNullToNotNullAttribute
								ref _resourceManager,
								// ReSharper restore AssignNullToNotNullAttribute
								new ResourceManager(@"SelviZa.Geometry.StringTable", typeof(StringTable).Assembly));
						}
					}
					finally
					{
						// Reading InternalSyncObject again here returns the same object that was
						// entered, because its field is never reset after it is first set.
						System.Threading.Monitor.Exit(InternalSyncObject);
					}
				}
				// Once the manager exists, it is returned without any locking.
				return _resourceManager;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo CultureForDebug
		{
			// The culture built here is not stored. Each read builds a new one while no debug
			// culture is set, and assigning null brings back that behaviour.
			get
			{
				if (ReferenceEquals(_debugCulture, null))
				{
					return new CultureInfo(@"");
				}
				return _debugCulture;
			}
			set
			{
				_debugCulture = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			// CurrentUICulture is read again on every call. While no override is set, a thread
			// that changes its UI culture gets messages in the new language from then on.
			get
			{
				if (ReferenceEquals(_resourceCulture, null))
				{
					return CultureInfo.CurrentUICulture;
				}
				return _resourceCulture;
			}
			set
			{
				_resourceCulture = value;
			}
		}

		/// <summary>
		/// Each of these properties builds a new tuple on every read from this assembly, the short
		/// table name and the matching ResourceNames key. None of them touches the ResourceManager.
		/// The short name here differs from the full name given to the manager when it is created.
		/// </summary>
		internal static ResourceInfoTuple BoundError
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.BoundError);
			}
		}

		internal static ResourceInfoTuple Box2D
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.Box2D);
			}
		}

		internal static ResourceInfoTuple Box3D
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.Box3D);
			}
		}

		internal static ResourceInfoTuple Cone
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.Cone);
			}
		}

		internal static ResourceInfoTuple Cylinder
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.Cylinder);
			}
		}

		internal static ResourceInfoTuple EstimatorNotReadyToInitialize
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.EstimatorNotReadyToInitialize);
			}
		}

		internal static ResourceInfoTuple EstimatorThreadNotRunning
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.EstimatorThreadNotRunning);
			}
		}

		internal static ResourceInfoTuple InvalidEstimatorInputData
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.InvalidEstimatorInputData);
			}
		}

		internal static ResourceInfoTuple Line2D
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.Line2D);
			}
		}

		internal static ResourceInfoTuple Line3D
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.Line3D);
			}
		}

		internal static ResourceInfoTuple NullArgument
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.NullArgument);
			}
		}

		internal static ResourceInfoTuple Plane
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.Plane);
			}
		}

		internal static ResourceInfoTuple PolarWedge
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.PolarWedge);
			}
		}

		internal static ResourceInfoTuple Sphere
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.Sphere);
			}
		}

		internal static ResourceInfoTuple UnboundedConesNotImplemented
		{
			get
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", ResourceNames.UnboundedConesNotImplemented);
			}
		}

		/// <summary>
		/// General lookup by key. An unknown resourceId makes GetString return null, and
		/// string.Format then throws ArgumentNullException. args must cover the highest placeholder
		/// in the text, or FormatException is thrown. For example, with Culture set to de-DE an
		/// argument of 2.5 renders as "2,5", while under en-US it renders as "2.5".
		/// </summary>
		internal static string Format(string resourceId, params object[] args)
		{
			return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
		}
		/// <summary>
		/// Same as Format, except that CultureForDebug chooses both the resource text and the
		/// number formatting, whatever Culture or the thread's UI culture is.
		/// </summary>
		internal static string FormatDebug(string resourceId, params object[] args)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
		}
		/// <summary>
		/// Messages with no arguments still pass through string.Format. Braces in the resource text
		/// are therefore read as placeholders: "{0}" with no arguments throws FormatException, and
		/// a literal brace must be written doubled.
		/// </summary>
		internal static string BoundErrorFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(BoundError.ResourceId, Culture));
		}
		/// <summary>
		/// The given culture picks the text and formats it without changing Culture or
		/// CultureForDebug. If it is null, the lookup falls back to the current UI culture and the
		/// formatting falls back to the current culture.
		/// </summary>
		internal static string BoundErrorFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(BoundError.ResourceId, overrideCulture));
		}
		/// <summary>
		/// The debug form ignores Culture. If no debug culture has been set, a new culture is built
		/// on every call.
		/// </summary>
		internal static string BoundErrorFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(BoundError.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// The two arguments fill {0} and {1}. Resource text that refers to {2} or higher throws
		/// FormatException at this call.
		/// </summary>
		internal static string Box2DFormat(
			object arg0,
			object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(Box2D.ResourceId, Culture), arg0, arg1);
		}

		/// <summary>
		/// The override culture controls both which translation is loaded and how the two arguments
		/// are rendered.
		/// </summary>
		internal static string Box2DFormat(
			CultureInfo overrideCulture,
			object arg0,
			object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(Box2D.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string Box2DFormatDebug(
			object arg0,
			object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(Box2D.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// Like Box2DFormat, this fills exactly two placeholders from the Box3D entry.
		/// </summary>
		internal static string Box3DFormat(
			object arg0,
			object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(Box3D.ResourceId, Culture), arg0, arg1);
		}

		internal static string Box3DFormat(
			CultureInfo overrideCulture,
			object arg0,
			object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(Box3D.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string Box3DFormatDebug(
			object arg0,
			object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(Box3D.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// The five arguments fill {0} through {4} in the Cone text, in the order given.
		/// </summary>
		internal static string ConeFormat(
			object arg0,
			object arg1,
			object arg2,
			object arg3,
			object arg4)
		{
			return string.Format(Culture, ResourceManager.GetString(Cone.ResourceId, Culture), arg0, arg1, arg2, arg3, arg4);
		}

		/// <summary>
		/// The caller's culture is used for both lookup and formatting of all five arguments.
		/// </summary>
		internal static string ConeFormat(
			CultureInfo overrideCulture,
			object arg0,
			object arg1,
			object arg2,
			object arg3,
			object arg4)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(Cone.ResourceId, overrideCulture), arg0, arg1, arg2, arg3, arg4);
		}

		internal static string ConeFormatDebug(
			object arg0,
			object arg1,
			object arg2,
			object arg3,
			object arg4)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(Cone.ResourceId, CultureForDebug), arg0, arg1, arg2, arg3, arg4);
		}

		/// <summary>
		/// The four arguments fill {0} through {3}. The Cylinder text may use any of them but none
		/// beyond {3}.
		/// </summary>
		internal static string CylinderFormat(
			object arg0,
			object arg1,
			object arg2,
			object arg3)
		{
			return string.Format(Culture, ResourceManager.GetString(Cylinder.ResourceId, Culture), arg0, arg1, arg2, arg3);
		}

		internal static string CylinderFormat(
			CultureInfo overrideCulture,
			object arg0,
			object arg1,
			object arg2,
			object arg3)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(Cylinder.ResourceId, overrideCulture), arg0, arg1, arg2, arg3);
		}

		internal static string CylinderFormatDebug(
			object arg0,
			object arg1,
			object arg2,
			object arg3)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(Cylinder.ResourceId, CultureForDebug), arg0, arg1, arg2, arg3);
		}

		/// <summary>
		/// A fixed message with no placeholders, looked up in Culture.
		/// </summary>
		internal static string EstimatorNotReadyToInitializeFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(EstimatorNotReadyToInitialize.ResourceId, Culture));
		}
		internal static string EstimatorNotReadyToInitializeFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(EstimatorNotReadyToInitialize.ResourceId, overrideCulture));
		}
		internal static string EstimatorNotReadyToInitializeFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(EstimatorNotReadyToInitialize.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// A fixed message, looked up in Culture. Literal braces in its text must be doubled, for
		/// the same reason as in BoundErrorFormat.
		/// </summary>
		internal static string EstimatorThreadNotRunningFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(EstimatorThreadNotRunning.ResourceId, Culture));
		}
		internal static string EstimatorThreadNotRunningFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(EstimatorThreadNotRunning.ResourceId, overrideCulture));
		}
		internal static string EstimatorThreadNotRunningFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(EstimatorThreadNotRunning.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// A message with no arguments for invalid estimator input, rendered in Culture.
		/// </summary>
		internal static string InvalidEstimatorInputDataFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(InvalidEstimatorInputData.ResourceId, Culture));
		}
		internal static string InvalidEstimatorInputDataFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(InvalidEstimatorInputData.ResourceId, overrideCulture));
		}
		internal static string InvalidEstimatorInputDataFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(InvalidEstimatorInputData.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// The two arguments fill {0} and {1} of the Line2D entry.
		/// </summary>
		internal static string Line2DFormat(
			object arg0,
			object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(Line2D.ResourceId, Culture), arg0, arg1);
		}

		internal static string Line2DFormat(
			CultureInfo overrideCulture,
			object arg0,
			object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(Line2D.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string Line2DFormatDebug(
			object arg0,
			object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(Line2D.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// The two arguments fill {0} and {1} of the Line3D entry.
		/// </summary>
		internal static string Line3DFormat(
			object arg0,
			object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(Line3D.ResourceId, Culture), arg0, arg1);
		}

		internal static string Line3DFormat(
			CultureInfo overrideCulture,
			object arg0,
			object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(Line3D.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string Line3DFormatDebug(
			object arg0,
			object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(Line3D.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// A message with no arguments. It goes through the same lookup-then-format path as the
		/// others, so a missing key throws here too.
		/// </summary>
		internal static string NullArgumentFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(NullArgument.ResourceId, Culture));
		}
		internal static string NullArgumentFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(NullArgument.ResourceId, overrideCulture));
		}
		internal static string NullArgumentFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(NullArgument.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// The two arguments fill {0} and {1} of the Plane entry.
		/// </summary>
		internal static string PlaneFormat(
			object arg0,
			object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(Plane.ResourceId, Culture), arg0, arg1);
		}

		internal static string PlaneFormat(
			CultureInfo overrideCulture,
			object arg0,
			object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(Plane.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string PlaneFormatDebug(
			object arg0,
			object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(Plane.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// The two arguments fill {0} and {1} of the PolarWedge entry.
		/// </summary>
		internal static string PolarWedgeFormat(
			object arg0,
			object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(PolarWedge.ResourceId, Culture), arg0, arg1);
		}

		internal static string PolarWedgeFormat(
			CultureInfo overrideCulture,
			object arg0,
			object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(PolarWedge.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string PolarWedgeFormatDebug(
			object arg0,
			object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(PolarWedge.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// The two arguments fill {0} and {1} of the Sphere entry.
		/// </summary>
		internal static string SphereFormat(
			object arg0,
			object arg1)
		{
			return string.Format(Culture, ResourceManager.GetString(Sphere.ResourceId, Culture), arg0, arg1);
		}

		internal static string SphereFormat(
			CultureInfo overrideCulture,
			object arg0,
			object arg1)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(Sphere.ResourceId, overrideCulture), arg0, arg1);
		}

		internal static string SphereFormatDebug(
			object arg0,
			object arg1)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(Sphere.ResourceId, CultureForDebug), arg0, arg1);
		}

		/// <summary>
		/// A message with no arguments, rendered in Culture.
		/// </summary>
		internal static string UnboundedConesNotImplementedFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(UnboundedConesNotImplemented.ResourceId, Culture));
		}
		internal static string UnboundedConesNotImplementedFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(UnboundedConesNotImplemented.ResourceId, overrideCulture));
		}
		internal static string UnboundedConesNotImplementedFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(UnboundedConesNotImplemented.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// Each constant here is the key passed to GetString by the matching property and
		/// formatters. Renaming a constant without renaming the entry in the resource table makes
		/// that message's lookups return null and its formatters throw.
		/// </summary>
		internal class ResourceNames
		{
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.BoundError"/>.
			/// </summary>
			internal const string BoundError = "BoundError";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.Box2D"/>.
			/// </summary>
			internal const string Box2D = "Box2D";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.Box3D"/>.
			/// </summary>
			internal const string Box3D = "Box3D";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.Cone"/>.
			/// </summary>
			internal const string Cone = "Cone";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.Cylinder"/>.
			/// </summary>
			internal const string Cylinder = "Cylinder";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.EstimatorNotReadyToInitialize"/>.
			/// </summary>
			internal const string EstimatorNotReadyToInitialize = "EstimatorNotReadyToInitialize";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.EstimatorThreadNotRunning"/>.
			/// </summary>
			internal const string EstimatorThreadNotRunning = "EstimatorThreadNotRunning";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.InvalidEstimatorInputData"/>.
			/// </summary>
			internal const string InvalidEstimatorInputData = "InvalidEstimatorInputData";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.Line2D"/>.
			/// </summary>
			internal const string Line2D = "Line2D";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.Line3D"/>.
			/// </summary>
			internal const string Line3D = "Line3D";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.NullArgument"/>.
			/// </summary>
			internal const string NullArgument = "NullArgument";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.Plane"/>.
			/// </summary>
			internal const string Plane = "Plane";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.PolarWedge"/>.
			/// </summary>
			internal const string PolarWedge = "PolarWedge";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.Sphere"/>.
			/// </summary>
			internal const string Sphere = "Sphere";
			/// <summary>
			/// Returns the (hard coded) resource id of the resource value using <see cref="StringTable.UnboundedConesNotImplemented"/>.
			/// </summary>
			internal const string UnboundedConesNotImplemented = "UnboundedConesNotImplemented";
		}
	}
}
