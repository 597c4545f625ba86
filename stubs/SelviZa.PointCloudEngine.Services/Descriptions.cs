// Stand-in for the service descriptions that the native point-cloud engine's services published:
// builders of the format, version and implementation descriptions that 004's PropertyPolicy
// matches locations, types and containers against.
using System.Collections.Generic;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Services;

namespace SelviZa.PointCloudEngine.Services
{
	/// <summary>
	/// Builders of service descriptions.
	/// </summary>
	internal static class Descriptions
	{
		/// <summary>
		/// An empty collection of the kind the framework's descriptions hold and clone.
		/// </summary>
		public static ICollection<T> Collection<T>()
		{
			return (ICollection<T>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(ICollection<T>)));
		}

		/// <summary>
		/// Matches every implementation type in every version.
		/// </summary>
		public static NVImplementationType AnyImplementation()
		{
			NVImplementationType any = new NVImplementationType();
			any.ImplementationTypeName = new Identifier("*");
			any.ImplementationVersions = Collection<Identifier>();
			any.ImplementationVersions.Add(new Identifier("*"));
			return any;
		}

		/// <summary>
		/// A format of one version 1.0.0.0 at file locations with the given extension.
		/// </summary>
		/// <param name="extension">The file extension, without the dot.</param>
		/// <param name="description">The format's description, as file dialogs show it.</param>
		/// <param name="requiredFields">The fields a source must hold to be written in the format.</param>
		/// <param name="extendsAny">Whether the format extends containers of any implementation.</param>
		/// <param name="aggregatesAny">Whether the format aggregates containers of any implementation.</param>
		public static NVPersistentFormatType Format(string extension, string description,
			IEnumerable<FieldDescription> requiredFields, bool extendsAny, bool aggregatesAny)
		{
			NVPersistentFormatVersion version = new NVPersistentFormatVersion();
			version.VersionId = new Identifier("1.0.0.0");
			version.LocationTemplates = Collection<Identifier>();
			version.LocationTemplates.Add(new Identifier("file:///**/*.*"));
			version.Extensions = Collection<Identifier>();
			version.Extensions.Add(new Identifier(extension));
			version.StoredType = new NVStoredType();
			version.StoredType.RequiredFields = (IList<FieldDescription>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(IList<FieldDescription>)));
			foreach (FieldDescription field in requiredFields)
			{
				version.StoredType.RequiredFields.Add(field);
			}
			version.StoredType.KnownOptionalFields = Collection<FieldDescription>();
			version.Extends = Collection<NVImplementationType>();
			if (extendsAny)
			{
				version.Extends.Add(AnyImplementation());
			}
			version.Aggregates = Collection<NVImplementationType>();
			if (aggregatesAny)
			{
				version.Aggregates.Add(AnyImplementation());
			}

			NVPersistentFormatType format = new NVPersistentFormatType();
			format.FormatName = new Identifier(extension);
			format.FormatDescription = description;
			format.SupportedVersions = Collection<NVPersistentFormatVersion>();
			format.SupportedVersions.Add(version);
			return format;
		}

		/// <summary>
		/// The description of a data management service.
		/// </summary>
		public static NVDataManagementServiceDescription DataManagement(Identifier uniqueId, string description,
			string implementation, ICollection<NVPersistentFormatType> readable, ICollection<NVPersistentFormatType> writable)
		{
			NVDataManagementServiceDescription result = new NVDataManagementServiceDescription();
			result.UniqueId = uniqueId;
			result.Description = description;
			result.Implementation = Records.Implementation(implementation);
			result.ReadableFormats = readable;
			result.WritableFormats = writable;
			return result;
		}

		/// <summary>
		/// A collection of the given formats.
		/// </summary>
		public static ICollection<NVPersistentFormatType> Formats(params NVPersistentFormatType[] formats)
		{
			ICollection<NVPersistentFormatType> result = Collection<NVPersistentFormatType>();
			foreach (NVPersistentFormatType format in formats)
			{
				result.Add(format);
			}
			return result;
		}
	}
}
