// Stand-in for the native PCI codec service of the point-cloud engine: reads and writes .pci point
// clouds and .pcit property files (in the plain layout of PciFile.cs), and reads the .pcix
// augmented containers and .pcg groups that AugmentedFactory and GroupFactory write.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.ApiFramework.Services;
using SelviZa.PointCloudEngine.Codecs.Pci.Client;
using SelviZa.PointCloudEngine.PointClouds;

using AugmentationFields = SelviZa.PointCloudEngine.Codecs.Categorization.Client.WellKnownFields;

namespace SelviZa.PointCloudEngine.Services
{
	/// <summary>
	/// Reader, writer factory and translator of the PCI formats.
	/// </summary>
	public class PciCodec : MarshalByRefObject, IRReader, IRPropertyWriterFactory
	{
		internal const string PciExtension = "pci";
		internal const string PcitExtension = "pcit";
		internal const string PcixExtension = "pcix";
		internal const string PcgExtension = "pcg";

		private readonly NVDataManagementServiceDescription _Description;

		public PciCodec(Identifier uniqueId, ConfigurationElement configuration)
		{
			NVPersistentFormatType pci = Descriptions.Format(PciExtension, "PCI point cloud", new FieldDescription[] { WellKnownFields.Location3DProperty }, false, false);
			NVPersistentFormatType pcit = Descriptions.Format(PcitExtension, "PCI property file", new FieldDescription[0], false, false);
			_Description = Descriptions.DataManagement(uniqueId, "PCI codec", "SelviZa.PointCloudEngine.Services.PciCodec",
				Descriptions.Formats(pci, pcit,
					Descriptions.Format(PcixExtension, "PCI augmented point cloud", new FieldDescription[0], false, false),
					Descriptions.Format(PcgExtension, "PCI point cloud group", new FieldDescription[0], false, false)),
				Descriptions.Formats(pci, pcit));
		}

		public NVRemotableServiceDescription RemotableServiceDescription
		{
			get { return (NVRemotableServiceDescription)_Description.Clone(); }
		}

		/// <summary>
		/// The local file of a location, and its extension without the dot, in lower case.
		/// </summary>
		internal static string FileName(Identifier location, out string extension)
		{
			string path = Path.GetFullPath(new Uri(location.ToString()).LocalPath);
			extension = Path.GetExtension(path).TrimStart('.').ToLowerInvariant();
			return path;
		}

		#region IRReader Members

		public bool CanRead(Identifier location)
		{
			return location != null && ServiceStringMatcher.IsComponentReadMatch(location, _Description);
		}

		public IRLocated Read(Identifier location, NVElementaryNamedValues hints)
		{
			if (!CanRead(location))
			{
				throw new DataManagementException("Cannot read data at " + location);
			}
			string extension;
			string path = FileName(location, out extension);
			if (!File.Exists(path))
			{
				throw new DataManagementException("Cannot find data at " + location);
			}
			switch (extension)
			{
				case PcixExtension:
					return AugmentedContainer.Read(location, path);
				case PcgExtension:
					return GroupContainer.Read(location, path);
				default:
					PciFileHeader header = PciFileHeader.Read(path);
					if (header.Kind == PcitExtension)
					{
						return new ExtensionContainer(location, header);
					}
					return new PciContainer(location, header);
			}
		}

		#endregion

		#region IRPropertyWriterFactory Members

		public IRPropertyWriter CreatePropertyWriter(Identifier location)
		{
			if (!CanWrite(location))
			{
				throw new DataManagementException("Cannot write data to " + location);
			}
			return new PciWriter(location);
		}

		private bool CanWrite(Identifier location)
		{
			return location != null && ServiceStringMatcher.IsComponentWriteMatch(location, _Description, null);
		}

		public bool CanTranslate(IRLocated located, Identifier location)
		{
			return located is IRPropertyContainer && CanWrite(location);
		}

		/// <summary>
		/// Writes the source's records in one pass, before returning a finished translation.
		/// </summary>
		public NVRunningTranslation Translate(IRPropertyContainer source, Identifier location,
			ICollection<FieldDescription> requiredFields, ICollection<FieldDescription> optionalFields,
			NVPrimitiveNamedValues defaultValues, NVNamedValues options)
		{
			if (!CanTranslate(source, location))
			{
				throw new DataManagementException("Cannot translate data from " + source.Location + " to " + location);
			}
			PciWriter writer = new PciWriter(location);
			try
			{
				writer.SetOptions(options);
				TypeInfo storedType = writer.SetTypes(source.PropertyType, requiredFields, optionalFields ?? new List<FieldDescription>(), defaultValues);
				writer.Begin();
				foreach (NVPrimitiveNamedValuesEx record in Records.ReadAll(source))
				{
					writer.Add(record);
				}
				NVRunningTranslation translation = new NVRunningTranslation();
				translation.Monitor = writer.End();
				translation.BuilderType = storedType;
				return translation;
			}
			finally
			{
				writer.Dispose();
			}
		}

		public NVRunningTranslation CopyProperties(IRPropertyContainer source, Identifier location)
		{
			return Translate(source, location, source.PropertyType.Fields, new List<FieldDescription>(), null, null);
		}

		#endregion
	}

	/// <summary>
	/// A read-only point cloud stored in a .pci file.
	/// </summary>
	public class PciContainer : Container, IRProperties3D
	{
		private static readonly NVImplementationIdentifier _Implementation = Records.Implementation(PciConstants.PciImplementationTypeName);

		private readonly PciFileHeader _Header;

		internal PciContainer(Identifier location, PciFileHeader header)
			: base(location, header.Type)
		{
			_Header = header;
		}

		protected override NVImplementationIdentifier Implementation
		{
			get { return _Implementation; }
		}

		internal override IEnumerable<NVPrimitiveNamedValuesEx> ReadRecords()
		{
			return _Header.ReadRecords();
		}
	}

	/// <summary>
	/// Writes a .pci point cloud or a .pcit property file. The records are written as they come;
	/// End gives the written container as the monitor's result.
	/// </summary>
	public class PciWriter : MarshalByRefObject, IRPropertyWriter
	{
		private readonly Identifier _Location;
		private readonly string _Path;
		private readonly bool _IsPropertyFile;
		private Identifier _Master;
		private TypeInfo _InputType;
		private TypeInfo _StoredType;
		private PciFileWriter _File;
		private bool _IsEnded;

		internal PciWriter(Identifier location)
		{
			string extension;
			_Location = location;
			_Path = PciCodec.FileName(location, out extension);
			_IsPropertyFile = extension == PciCodec.PcitExtension;
		}

		public Identifier Location
		{
			get { return _Location; }
		}

		public NVElementaryNamedValues IntrinsicMetadata
		{
			get { return new NVElementaryNamedValues(); }
		}

		public TypeInfo InputType
		{
			get { return _InputType; }
		}

		public NVStoredType StoredType
		{
			get
			{
				NVStoredType stored = new NVStoredType();
				stored.RequiredFields = new List<FieldDescription>(_StoredType.Fields);
				stored.KnownOptionalFields = new List<FieldDescription>();
				return stored;
			}
		}

		/// <summary>
		/// A property file notes the cloud it augments (the augmentation target option); other
		/// options (recovery file, storage type, metadata) mean nothing to a plain file.
		/// </summary>
		public void SetOptions(NVNamedValues options)
		{
			if (options != null && options.HasNamedField(AugmentationFields.AugmentationTargetGeneral.Name))
			{
				_Master = (Identifier)options.GetValueByName(AugmentationFields.AugmentationTargetGeneral.Name);
			}
		}

		/// <summary>
		/// The stored fields are the required ones and the optional ones the source holds, in the
		/// source's order; a property file leaves out the 3D location, which its master holds.
		/// </summary>
		public TypeInfo SetTypes(TypeInfo sourceType, ICollection<FieldDescription> requiredFields,
			ICollection<FieldDescription> optionalFields, NVPrimitiveNamedValues defaultValue)
		{
			List<FieldDescription> stored = new List<FieldDescription>();
			foreach (FieldDescription field in sourceType.Fields)
			{
				if (requiredFields.Contains(field) || optionalFields.Contains(field))
				{
					stored.Add(field);
				}
			}
			foreach (FieldDescription field in requiredFields)
			{
				if (!stored.Contains(field))
				{
					stored.Add(field);
				}
			}
			if (_IsPropertyFile)
			{
				stored.Remove(WellKnownFields.Location3DProperty);
			}
			else if (!stored.Contains(WellKnownFields.Location3DProperty))
			{
				throw new DataManagementException("A PCI point cloud needs the 3D location field.");
			}
			_InputType = (TypeInfo)sourceType.Clone();
			_StoredType = Records.CreateType(stored);
			return (TypeInfo)_StoredType.Clone();
		}

		public void Begin()
		{
			if (_StoredType == null)
			{
				throw new InvalidOperationException("SetTypes must come before Begin.");
			}
			_File = new PciFileWriter(_Path, _IsPropertyFile ? PciCodec.PcitExtension : PciCodec.PciExtension, _Master, _StoredType);
		}

		internal void Add(NVPrimitiveNamedValues record)
		{
			_File.Add(Records.Project(_StoredType, record));
		}

		public void AddItem(IAnyProperty toAdd)
		{
			Add((NVPrimitiveNamedValues)toAdd.GetObject());
		}

		public void AddItems(System.Collections.IEnumerable toAdd)
		{
			foreach (NVPrimitiveNamedValues record in toAdd)
			{
				Add(record);
			}
		}

		/// <summary>
		/// Adds <paramref name="count"/> records packed in the layout of the input type.
		/// </summary>
		public void StreamItems(byte[] itemBytes, int startIndex, int count)
		{
			NVPrimitiveNamedValues record = NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(_InputType);
			using (PrimitiveNamedValuesDeserializer deserializer = new PrimitiveNamedValuesDeserializer(itemBytes, startIndex))
			{
				for (int i = 0; i < count; i++)
				{
					record.Deserialize(deserializer);
					Add(record);
				}
			}
		}

		public void StreamFields(IList<FieldBuffer> fields, int count)
		{
			throw new OperationNotDefinedException("The PCI stand-in takes whole records.");
		}

		public IVProgressMonitor End()
		{
			_File.End();
			_IsEnded = true;
			PciFileHeader header = PciFileHeader.Read(_Path);
			return Records.Done(_IsPropertyFile
				? (object)new ExtensionContainer(_Location, header)
				: new PciContainer(_Location, header));
		}

		public void Cancel()
		{
			if (_File != null && !_IsEnded)
			{
				_File.Dispose();
			}
			_IsEnded = true;
		}

		public IVProgressMonitor SyncBegin()
		{
			Begin();
			return Records.Done(null);
		}

		public void SyncEnd()
		{
			End().Dispose();
		}

		/// <summary>
		/// A writer disposed before End leaves no file behind.
		/// </summary>
		public void Dispose()
		{
			Cancel();
		}
	}
}
