using System.Globalization;
using System.Resources;
using System.CodeDom.Compiler;
using System.Reflection;
using System.ComponentModel;
using System.Threading;
using SelviZa.Exceptions;

namespace CsUtility
{
	/// <summary>
	/// Creates a strongly typed resource class for looking up localized strings, etc.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
	[GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
	internal class StringTable 
	{	
		private static ResourceManager _resourceManager;
		private static object _internalSyncObject;
		private static CultureInfo _resourceCulture;
		private static CultureInfo _debugCulture;

		internal StringTable()
		{
		}

		/// <summary>
		/// Returns the hard reference for internal synchronization.
		/// </summary>
		internal static object InternalSyncObject
		{
			get 
			{
				if (object.ReferenceEquals(_internalSyncObject, null))
				{
					Interlocked.CompareExchange(ref _internalSyncObject,
						new object(), null);
				}
				return _internalSyncObject;
			}
		}
		/// <summary>
		/// Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get 
			{
				if (object.ReferenceEquals(_resourceManager, null)) 
				{
					Monitor.Enter(InternalSyncObject);
					try
					{
					    if (object.ReferenceEquals(_resourceManager, null))
					    {
					        Interlocked.Exchange(ref _resourceManager, 
					            new ResourceManager("CsUtility.StringTable",
					            typeof(StringTable).Assembly));
					    }
					}
					finally
					{
						Monitor.Exit(InternalSyncObject);
					}
				}
				return _resourceManager;
			}
		}

		/// <summary>
		/// Gets or sets the culture for debug.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		internal static CultureInfo CultureForDebug
		{
			get 
			{
				if (object.ReferenceEquals(_debugCulture, null))
				    return new CultureInfo("");
				return _debugCulture;
			}
			set {
				_debugCulture = value;
			}
		}

		/// <summary>
		/// Overrides the current thread's CurrentUICulture property for all
		/// resource lookups using this strongly typed resource class.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get {
				if (object.ReferenceEquals(_resourceCulture, null))
				    return CultureInfo.CurrentUICulture;
				return _resourceCulture;
			}
			set {
				_resourceCulture = value;
			}
		}
		/// <summary>
		/// Looks up a localized string similar to Rasterizer cannot determine raster order because index is zero..
		/// </summary>
		internal static ResourceInfoTuple CantDetermineRasterOrder 
		{
			get 
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "CantDetermineRasterOrder");
			}
		}
		/// <summary>
		/// Looks up a localized string similar to GridIndexField not available in returned PropertySet..
		/// </summary>
		internal static ResourceInfoTuple GridIndexFieldUnavailable 
		{
			get 
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "GridIndexFieldUnavailable");
			}
		}
		/// <summary>
		/// Looks up a localized string similar to GridRange field not available in restults of query. Please call Rasterizer.SelectPropertySet with PointPropertieSet.IndexQuery..
		/// </summary>
		internal static ResourceInfoTuple GridRangeUnavailable 
		{
			get 
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "GridRangeUnavailable");
			}
		}
		/// <summary>
		/// Looks up a localized string similar to The returned rasterization requires 2 field property buffers..
		/// </summary>
		internal static ResourceInfoTuple InCorrectNumberFieldBuffers 
		{
			get 
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "InCorrectNumberFieldBuffers");
			}
		}
		/// <summary>
		/// Looks up a localized string similar to The queried depth buffer format requires surface normals in the PSD..
		/// </summary>
		internal static ResourceInfoTuple NormalsRequired 
		{
			get 
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NormalsRequired");
			}
		}
		/// <summary>
		/// Looks up a localized string similar to The index query and index query visualization queries must be performed at different times..
		/// </summary>
		internal static ResourceInfoTuple QueryPassBegun 
		{
			get 
			{
				return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "QueryPassBegun");
			}
		}

		/// <summary>
		/// Returns a string with the format information with format arguments replaced.
		/// </summary>
		/// <param name="resourceId">
		/// The identifier of the resource.
		/// </param>
		/// <param name="args">
		/// The format arguments.
		/// </param>
		internal static string Format(string resourceId, params object[] args)
		{
			return string.Format(Culture, ResourceManager.GetString(resourceId, Culture),
				args);
		}

		/// <summary>
		/// Returns a debug string with the format information with format arguments replaced.
		/// </summary>
		/// <param name="resourceId">
		/// The identifier of the resource.
		/// </param>
		/// <param name="args">
		/// The format arguments.
		/// </param>
		internal static string FormatDebug(string resourceId, params object[] args)
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug),
					args);
		}

		/// <summary>
		/// Returns the formatted resource string for <see cref="StringTable.CantDetermineRasterOrder"/>.
		/// </summary>
		internal static string CantDetermineRasterOrderFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(CantDetermineRasterOrder.ResourceId, Culture));
		}

		/// <summary>
		/// Returns the formatted resource string for <see cref="StringTable.CantDetermineRasterOrder"/>.
		/// </summary>
		/// <param name="overrideCulture">
		/// The culture in which to format the resource.
		/// </param>
		internal static string CantDetermineRasterOrderFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(CantDetermineRasterOrder.ResourceId, overrideCulture));
		}

		/// <summary>
		/// Returns the debug resource string for <see cref="StringTable.CantDetermineRasterOrder"/>.
		/// </summary>
		internal static string CantDetermineRasterOrderFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(CantDetermineRasterOrder.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// Returns the formatted resource string for <see cref="StringTable.GridIndexFieldUnavailable"/>.
		/// </summary>
		internal static string GridIndexFieldUnavailableFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(GridIndexFieldUnavailable.ResourceId, Culture));
		}

		/// <summary>
		/// Returns the formatted resource string for <see cref="StringTable.GridIndexFieldUnavailable"/>.
		/// </summary>
		/// <param name="overrideCulture">
		/// The culture in which to format the resource.
		/// </param>
		internal static string GridIndexFieldUnavailableFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(GridIndexFieldUnavailable.ResourceId, overrideCulture));
		}

		/// <summary>
		/// Returns the debug resource string for <see cref="StringTable.GridIndexFieldUnavailable"/>.
		/// </summary>
		internal static string GridIndexFieldUnavailableFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(GridIndexFieldUnavailable.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// Returns the formatted resource string for <see cref="StringTable.GridRangeUnavailable"/>.
		/// </summary>
		internal static string GridRangeUnavailableFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(GridRangeUnavailable.ResourceId, Culture));
		}

		/// <summary>
		/// Returns the formatted resource string for <see cref="StringTable.GridRangeUnavailable"/>.
		/// </summary>
		/// <param name="overrideCulture">
		/// The culture in which to format the resource.
		/// </param>
		internal static string GridRangeUnavailableFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(GridRangeUnavailable.ResourceId, overrideCulture));
		}

		/// <summary>
		/// Returns the debug resource string for <see cref="StringTable.GridRangeUnavailable"/>.
		/// </summary>
		internal static string GridRangeUnavailableFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(GridRangeUnavailable.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// Returns the formatted resource string for <see cref="StringTable.InCorrectNumberFieldBuffers"/>.
		/// </summary>
		internal static string InCorrectNumberFieldBuffersFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(InCorrectNumberFieldBuffers.ResourceId, Culture));
		}

		/// <summary>
		/// Returns the formatted resource string for <see cref="StringTable.InCorrectNumberFieldBuffers"/>.
		/// </summary>
		/// <param name="overrideCulture">
		/// The culture in which to format the resource.
		/// </param>
		internal static string InCorrectNumberFieldBuffersFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(InCorrectNumberFieldBuffers.ResourceId, overrideCulture));
		}

		/// <summary>
		/// Returns the debug resource string for <see cref="StringTable.InCorrectNumberFieldBuffers"/>.
		/// </summary>
		internal static string InCorrectNumberFieldBuffersFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(InCorrectNumberFieldBuffers.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// Returns the formatted resource string for <see cref="StringTable.NormalsRequired"/>.
		/// </summary>
		internal static string NormalsRequiredFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(NormalsRequired.ResourceId, Culture));
		}

		/// <summary>
		/// Returns the formatted resource string for <see cref="StringTable.NormalsRequired"/>.
		/// </summary>
		/// <param name="overrideCulture">
		/// The culture in which to format the resource.
		/// </param>
		internal static string NormalsRequiredFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(NormalsRequired.ResourceId, overrideCulture));
		}

		/// <summary>
		/// Returns the debug resource string for <see cref="StringTable.NormalsRequired"/>.
		/// </summary>
		internal static string NormalsRequiredFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(NormalsRequired.ResourceId, CultureForDebug));
		}

		/// <summary>
		/// Returns the formatted resource string for <see cref="StringTable.QueryPassBegun"/>.
		/// </summary>
		internal static string QueryPassBegunFormat()
		{
			return string.Format(Culture, ResourceManager.GetString(QueryPassBegun.ResourceId, Culture));
		}

		/// <summary>
		/// Returns the formatted resource string for <see cref="StringTable.QueryPassBegun"/>.
		/// </summary>
		/// <param name="overrideCulture">
		/// The culture in which to format the resource.
		/// </param>
		internal static string QueryPassBegunFormat(CultureInfo overrideCulture)
		{
			return string.Format(overrideCulture, ResourceManager.GetString(QueryPassBegun.ResourceId, overrideCulture));
		}

		/// <summary>
		/// Returns the debug resource string for <see cref="StringTable.QueryPassBegun"/>.
		/// </summary>
		internal static string QueryPassBegunFormatDebug()
		{
			return string.Format(CultureForDebug, ResourceManager.GetString(QueryPassBegun.ResourceId, CultureForDebug));
		}

		internal class ResourceNames 
		{ 
			internal const string CantDetermineRasterOrder = "CantDetermineRasterOrder";
			internal const string GridIndexFieldUnavailable = "GridIndexFieldUnavailable";
			internal const string GridRangeUnavailable = "GridRangeUnavailable";
			internal const string InCorrectNumberFieldBuffers = "InCorrectNumberFieldBuffers";
			internal const string NormalsRequired = "NormalsRequired";
			internal const string QueryPassBegun = "QueryPassBegun";
		}
	}
}
