/*
 * Helpers that connect native Cyclone SDK structures to the managed property framework. They build
 * a streaming property container for a fixed set of point fields, compose image names, split
 * identifiers, convert transforms and forward native calls. The methods are independent statics
 * with no shared state, except that SplitIdentifierParts and GetSecondIdentifierPart both require
 * an identifier with at least seven parts.
 */
using System;
using System.Collections.Generic;
using System.Text;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.PointCloudEngine.PrivateConverters;
using SelviZa.ScanningModel.CodecsFramework;

using PceFields = SelviZa.PointCloudEngine.WellKnownFields;
using TruViewFields = SelviZa.SDK.TruViewPublish.WellKnownFields;

internal partial class Module1
{
	/// <summary>
	/// Each streamed record carries the four fields added below. The chunked streaming properties
	/// pair that layout with the supplied provider creator, and the server opener wraps them as the
	/// container's data source under the given identifier and transaction support.
	/// </summary>
	internal static IRPropertyContainer CreateStreamPropertyContainer(Identifier identifier, TransactionSupportType transactionSupportType, IDelegatedDataProviderCreator dataProviderCreator)
	{
		TypeInfo cloudProperties = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
		cloudProperties.AddField(PceFields.GridIndex2DProperty);
		cloudProperties.AddField(TruViewFields.DistanceProperty);
		cloudProperties.AddField(PceFields.ColorProperty);
		cloudProperties.AddField(TruViewFields.FaceIdInScreenDepthBufferProperty);

		DelegatedChunkedMemoryStreamingProperties delg = new DelegatedChunkedMemoryStreamingProperties(
			cloudProperties, dataProviderCreator, identifier);

		IRPropertyContainer delger = new StreamPropertyContainer(
			new ServerPropertyStreamOpener(delg),
			identifier,
			new NVElementaryNamedValues(),
			new Identifier("masterIdentifier"),
			transactionSupportType);

		return delger;
	}

	internal static unsafe string BuildRgbImageName(ImpDbObjRef* imageRef, int level)
	{
		// The level is appended after a hyphen, so level 2 gives the base image name followed by
		// "-2".
		return BuildImageName(CycloneSDKDataProviderDefinitions.IRRgbImageName, imageRef) + "-" + level.ToString();
	}

	internal static string[] SplitIdentifierParts(string identifier)
	{
		if (identifier == null)
			return null;

		// Splits on colon, slash and hyphen and drops empty pieces, so "a:b/c-d-e-f-g" yields
		// seven parts. Any identifier with fewer than seven parts yields null rather than a short
		// array.
		string[] parts = identifier.Split(new char[] { ':', '/', '-' }, StringSplitOptions.RemoveEmptyEntries);
		if (parts != null && parts.Length >= 7)
			return parts;
		return null;
	}

	internal static string GetSecondIdentifierPart(string identifier)
	{
		string[] parts = SplitIdentifierParts(identifier);
		if (parts == null)
			return null;
		// A non-null result always has at least seven entries, so index 1 exists; for
		// "a:b/c-d-e-f-g" this returns "b".
		return parts[1];
	}

	internal static unsafe NVTransform ConvertTransformation(ImpTransformation* transform)
	{
		NVTransformBuilder builder = new NVTransformBuilder();
		builder.Apply(ToTransform(transform));
		return builder.GetNVTransform();
	}

	internal static unsafe bool IsProviderReady(void* pDat)
	{
		return IsAsyncProviderReady((CyProperties3DAsyncDataProvider*)pDat);
	}

	internal static unsafe void ForwardAddPoints(CycloneSDKAdapter_ImpAddPointsCallback* apply, CyPsBaseTest* pSet, CyPsCursorExpr* n, int dOffset)
	{
		InvokeAddPoints(apply, pSet, n, dOffset);
	}

	internal static unsafe ImpClassId* SetClassId(ImpClassId* classId)
	{
		*(short*)classId = 323;
		return classId;
	}

	internal static string NormalizePath(string fileName)
	{
		// Lower-cases the name and turns backslashes into forward slashes, so "C:\Data\A.txt"
		// becomes "c:/data/a.txt"; a null fileName throws.
		return fileName.ToLower().Replace('\\', '/');
	}

	internal static void AppendFileList(StringBuilder sb, IEnumerator<string> files)
	{
		// Reads from the enumerator's current position to its end without resetting it, writing
		// each item on its own line with a two-space indent.
		while (files.MoveNext())
		{
			sb.AppendFormat("  {0}", files.Current);
			sb.AppendLine();
		}
	}
}
