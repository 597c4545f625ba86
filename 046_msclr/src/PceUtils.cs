/*
 * Static helpers that translate between point-cloud engine field descriptors and filters and their
 * native bit-mask and pointer forms, and that open or copy property containers with
 * location-search hints. Field descriptors map to bits (location 1, intensity 2, colour 4, normal
 * 8, grid index 512) in both directions. Spatial filters are composed from boolean negation, union
 * and intersection builders. The static constructor sets the group-member-number name and
 * descriptor before any static member runs. Copying and opening share the relative location-search
 * setup, and UrlDeleter deletes one URL per call and reports the outcome on the console.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using CsUtility;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

using PceFields = SelviZa.PointCloudEngine.WellKnownFields;
using PropertyFields = SelviZa.ApiFramework.Properties.WellKnownFields;

public partial class PceUtils
{
	/// <summary>
	/// Set once in the static constructor and only read through the two accessor methods below.
	/// </summary>
	private static string _GroupMemberNumberPropertyName;
	private static FieldDescription _GroupMemberNumberProperty;
	private static object _MyLock;

	public static void PcePreAmble()
	{
	}

	public static void PcePostAmble()
	{
	}

	/// <summary>
	/// Creates one buffer per field in the type, each sized for numRecords values of that field
	/// alone. For example, a field packing 12 bytes with 100 records gets a 1200-byte zeroed array.
	/// Every buffer starts at offset 0, and buffers follow the order of typeInfo.Fields.
	/// </summary>
	public static List<FieldBuffer> MakeFieldBuffers(TypeInfo typeInfo, int numRecords)
	{
		List<FieldBuffer> buffers = new List<FieldBuffer>();
		for (int i = 0; i < typeInfo.Fields.Count; ++i)
		{
			byte[] data = new byte[typeInfo.GetBytePackingSizeOfFields(i, i) * numRecords];
			buffers.Add(new FieldBuffer(data, 0));
		}
		return buffers;
	}

	/// <summary>
	/// A mask field is a bool-typed field that takes the given field name as its identifier.
	/// </summary>
	public static FieldDescription FieldNameToMaskType(string fieldName)
	{
		return new FieldDescription(new Identifier(fieldName), TypeInfoFactory.GetTypeInfo(typeof(bool)), false);
	}

	public static unsafe FieldDescription FieldNameToMaskType(Standard.NativeString* fieldName)
	{
		// Behaves like the string overload after copying the native string's characters into a
		// managed string.
		return new FieldDescription(new Identifier(new string(Module1.GetNativeStringChars(fieldName))), TypeInfoFactory.GetTypeInfo(typeof(bool)), false);
	}

	public static IAnyProperty MaskAnyPropertyValue(bool value)
	{
		return AnyPropertyBuilder.CreateAnyProperty(value);
	}

	public static string GroupMemberNumberPropertyName()
	{
		return _GroupMemberNumberPropertyName;
	}

	public static FieldDescription GroupMemberNumberProperty()
	{
		return _GroupMemberNumberProperty;
	}

	public static void CopyUrl(Identifier sourceUrl, Identifier targetUrl, NVElementaryNamedValuesEx hints)
	{
		// The source is disposed in the finally block even when saving throws.
		IRPropertyContainer source = PropertyUtility.Open(sourceUrl.EscapedForm, hints);
		try
		{
			// SaveAs hands back an event, and waiting on it blocks until the save signals, so
			// CopyUrl returns only after that point. The event is disposed afterwards.
			using (ManualResetEvent saved = CsPropertyWriter.SaveAs(source, targetUrl.EscapedForm, hints))
			{
				saved.WaitOne();
			}
		}
		finally
		{
			if (source != null)
				((IDisposable)source).Dispose();
		}
	}

	public static void CopyUrl(Identifier sourceUrl, Identifier targetUrl)
	{
		NVElementaryNamedValuesEx hints = new NVElementaryNamedValuesEx();
		// The default hints are sequential access plus the relative location search.
		// CreateRelativeLocationSearchHint adds the search to this same object and returns it.
		hints.AddField(PropertyFields.SequentialAccessHint, true);
		hints = CreateRelativeLocationSearchHint(hints);
		CopyUrl(sourceUrl, targetUrl, hints);
	}

	public static void ByteCopyUrl(Identifier sourceUrl, Identifier targetUrl)
	{
		CsConversions.CopyUrl(sourceUrl, targetUrl);
	}

	public static IRPropertyContainer StandardOpen(string url)
	{
		NVElementaryNamedValuesEx hints = new NVElementaryNamedValuesEx();
		// Builds the same location-search hint as CreateRelativeLocationSearchHint, but without
		// the sequential-access hint that CopyUrl adds.
		NVLocationSearch locationSearch = (NVLocationSearch)LocationMappingRules1.BasicRelativeLocationSearch.Clone();
		locationSearch.LinkResolution.NoImpliedExactMatch = true;
		hints.AddField(PropertyFields.LocationSearchOption, locationSearch);
		return PropertyUtility.Open(url, hints);
	}

	public static IFilterBuilder CreateShell(IFilterBuilder innerShell, IFilterBuilder outerShell)
	{
		// The result keeps what lies in the outer shell but not in the inner one. For two nested
		// spheres, that is the hollow region between them.
		IFilterBuilder outsideInner = new FilterBooleanNegation(innerShell);
		return new FilterBooleanIntersection(new IFilterBuilder[] { outsideInner, outerShell });
	}

	public static unsafe NVFilter CySpatialFilterToNVFilter(CySpatialFilter* pFilter)
	{
		return CySpatialFilterToIFilterBuilder(pFilter).ToNVFilter();
	}

	public static unsafe NVFilter CyGeomBoundToNVFilter(CyGeomBoundPtr* pBound)
	{
		IFilterBuilder builder = CyGeomBoundToIFilterBuilder(pBound);
		if (builder != null)
			return builder.ToNVFilter();
		// Returns null when the native bound yields no builder, so callers must handle a null
		// filter.
		return null;
	}

	public static IFilterBuilder UnionFilterOf(IFilterBuilder filter1, IFilterBuilder filter2)
	{
		return new FilterBooleanUnion(new IFilterBuilder[] { filter1, filter2 });
	}

	public static IFilterBuilder UnionFilterOf(IFilterBuilder[] filters)
	{
		return new FilterBooleanUnion(filters);
	}

	public static IFilterBuilder IntersectionFilterOf(IFilterBuilder filter1, IFilterBuilder filter2)
	{
		return new FilterBooleanIntersection(new IFilterBuilder[] { filter1, filter2 });
	}

	public static IFilterBuilder NoSpaceFilter()
	{
		return new FilterBooleanNegation(new EchoFilterBuilder(new NVFilter()));
	}

	public static unsafe NVFilter CyPsExprToNVFilter(CyPsExprPtr* pExpr)
	{
		IFilterBuilder builder = CyPsExprToIFilterBuilder(pExpr);
		// As with bounds, a null builder gives a null filter instead of throwing.
		if (builder != null)
			return builder.ToNVFilter();
		return null;
	}

	public static IFilterBuilder Intersect(IFilterBuilder fa, IFilterBuilder fb)
	{
		return new FilterBooleanIntersection(new IFilterBuilder[] { fa, fb });
	}

	/// <summary>
	/// ORs each field's bit together, so location and colour fields give 1 | 4 = 5. Fields with no
	/// mapping add 0.
	/// </summary>
	public static int PceTypeInfoToImpDataMask(TypeInfo info)
	{
		int mask = 0;
		foreach (FieldDescription field in info.Fields)
		{
			mask |= PceTypeToImpType(field);
		}
		return mask;
	}

	/// <summary>
	/// Performs the reverse mapping and ignores any bits other than 1, 2, 4, 8 and 512. Fields are
	/// always added in the order location, intensity, normal, grid index, colour, so mask 7 gives
	/// location, intensity and colour. Both location descriptors map to bit 1, but bit 1 maps back
	/// only to Location3DProperty.
	/// </summary>
	public static TypeInfo ImpDataMaskToPceTypeInfo(int dataMask)
	{
		TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
		if ((dataMask & 1) != 0)
			typeInfo.AddField(PceFields.Location3DProperty);
		if ((dataMask & 2) != 0)
			typeInfo.AddField(PceFields.IntensityProperty);
		if ((dataMask & 8) != 0)
			typeInfo.AddField(PceFields.NormalProperty);
		if ((dataMask & 512) != 0)
			typeInfo.AddField(PceFields.GridIndex2DProperty);
		if ((dataMask & 4) != 0)
			typeInfo.AddField(PceFields.ColorProperty);
		return typeInfo;
	}

	public static int PceTypeToImpType(FieldDescription fd)
	{
		int mask = 0;
		// Each test is separate and ORed in. The graphics double location and the plain location
		// both produce bit 1.
		if (fd.Equals(PceFields.Location3DProperty) || fd.Equals(RenderingWellKnownFields.Location3DGraphicsDoubleProperty))
			mask = 1;
		if (fd.Equals(PceFields.IntensityProperty))
			mask |= 2;
		if (fd.Equals(PceFields.NormalProperty))
			mask |= 8;
		if (fd.Equals(PceFields.GridIndex2DProperty))
			mask |= 512;
		if (fd.Equals(PceFields.ColorProperty))
			mask |= 4;
		return mask;
	}

	public static int PceTypesToImpType(TypeInfo typeInfo)
	{
		// A null type yields mask 0; otherwise the result equals PceTypeInfoToImpDataMask for the
		// same fields.
		if (typeInfo == null)
			return 0;

		int mask = 0;
		int count = typeInfo.Fields.Count;
		for (int i = 0; i < count; ++i)
		{
			mask |= PceTypeToImpType(typeInfo.Fields[i]);
		}
		return mask;
	}

	public static NVElementaryNamedValuesEx CreateRelativeLocationSearchHint(NVElementaryNamedValuesEx hint)
	{
		// The caller's hint object is changed in place and returned; only a null hint creates a
		// new collection.
		NVElementaryNamedValuesEx hints = (hint == null) ? new NVElementaryNamedValuesEx() : hint;
		NVLocationSearch locationSearch = (NVLocationSearch)LocationMappingRules1.BasicRelativeLocationSearch.Clone();
		locationSearch.LinkResolution.NoImpliedExactMatch = true;
		hints.AddField(PropertyFields.LocationSearchOption, locationSearch);
		return hints;
	}

	public static NVElementaryNamedValuesEx CreateSmartLocationSearchHint(NVElementaryNamedValuesEx hint)
	{
		// Builds the search from scratch: an empty master resolution list, and a link resolution
		// that tries the relative remap first and the exact-match remap second.
		NVLocationSearch locationSearch = new NVLocationSearch();

		NVLocationRemapPath masterPath = new NVLocationRemapPath();
		masterPath.Resolution = new List<NVLocationRemap>();
		locationSearch.MasterResolution = masterPath;

		NVLocationRemapPath linkPath = new NVLocationRemapPath();
		List<NVLocationRemap> linkRemaps = new List<NVLocationRemap>();
		linkRemaps.Add(LocationMappingRules1.RelativeLocationRemap);
		linkRemaps.Add(LocationMappingRules1.ExactMatchRemap);
		linkPath.Resolution = linkRemaps;
		locationSearch.LinkResolution = linkPath;

		locationSearch.RulesProcessor = LocationMappingRules1.ProcessorId;

		NVElementaryNamedValuesEx hints = (hint == null) ? new NVElementaryNamedValuesEx() : hint;
		hints.AddField(PropertyFields.LocationSearchOption, locationSearch);
		return hints;
	}

	public PceUtils()
	{
	}

	static PceUtils()
	{
		_GroupMemberNumberPropertyName = "GroupMemberNumberProperty";
		// A short-typed field whose identifier is the name set just above; both accessors return
		// these values unchanged afterwards.
		_GroupMemberNumberProperty = new FieldDescription((Identifier)_GroupMemberNumberPropertyName, TypeInfoFactory.GetTypeInfo(typeof(short)), false);
		_MyLock = new object();
	}

	public class UrlDeleter : UrlLibrarian.IProcessUrlDelegate
	{
		public unsafe ImpClientServerConnection* _Connection;

		public unsafe UrlDeleter(ImpClientServerConnection* pc)
		{
			_Connection = pc;
		}

		/// <summary>
		/// Turns the local file base and the stored connection into a URL and deletes it. Any
		/// exception is caught and logged as a failure, so the method returns true only when the
		/// delete did not throw.
		/// </summary>
		public virtual unsafe bool ProcessUrl(string localFileBase)
		{
			try
			{
				PropertyUtility.Delete(PceUtils.FileNameAndDatabaseToUrl(localFileBase, _Connection).EscapedForm);
				Console.Out.WriteLine("Successful deletion of : " + localFileBase);
				return true;
			}
			catch (Exception)
			{
				Console.Out.WriteLine("FAILED deletion of : " + localFileBase);
			}
			return false;
		}
	}
}
