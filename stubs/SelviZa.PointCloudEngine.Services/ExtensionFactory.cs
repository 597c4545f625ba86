// Stand-in for the native point-cloud engine's mutable extension service
// (IRExtensionMutablePropertyContainerFactory): an extension holds per-point fields (such as a
// category) for the records of a master container, in memory, saved as a .pcit property file at
// its location after each batch of changes; its batch mutator sets a field's value on the records
// that pass a filter.
using System;
using System.Collections.Generic;
using System.Configuration;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Core.Utilities.ServerSide;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Services;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.Codecs.Pci.Client;

namespace SelviZa.PointCloudEngine.Services
{
	/// <summary>
	/// Creates .pcit extensions of containers of any implementation.
	/// </summary>
	public class ExtensionFactory : MarshalByRefObject, IRExtensionMutablePropertyContainerFactory
	{
		private readonly NVDataManagementServiceDescription _Description;

		public ExtensionFactory(Identifier uniqueId, ConfigurationElement configuration)
		{
			_Description = Descriptions.DataManagement(uniqueId, "PCI property extensions", "SelviZa.PointCloudEngine.Services.ExtensionFactory",
				Descriptions.Formats(),
				Descriptions.Formats(Descriptions.Format(PciCodec.PcitExtension, "PCI property file", new FieldDescription[0], true, false)));
		}

		public NVRemotableServiceDescription RemotableServiceDescription
		{
			get { return (NVRemotableServiceDescription)_Description.Clone(); }
		}

		/// <summary>
		/// An extension with one record per record of the master, each holding the default values.
		/// </summary>
		public IRMutablePropertyContainer CreateMutableExtension(Identifier location, IRPropertyContainer master,
			TypeInfo type, NVPrimitiveNamedValues defaults, NVNamedValues options)
		{
			TypeInfo extensionType = Records.CreateType(type.Fields);
			List<NVPrimitiveNamedValuesEx> records = new List<NVPrimitiveNamedValuesEx>();
			foreach (NVPrimitiveNamedValuesEx masterRecord in Records.ReadAll(master))
			{
				records.Add(Records.Project(extensionType, defaults));
			}
			ExtensionContainer extension = new ExtensionContainer(location, master, extensionType, records);
			extension.Save();
			return extension;
		}
	}

	/// <summary>
	/// Per-point fields beside the records of a master container.
	/// </summary>
	public class ExtensionContainer : Container, IRMutablePropertyContainer
	{
		private static readonly NVImplementationIdentifier _Implementation = Records.Implementation(PciConstants.PciExtensionImplementationTypeName);

		private readonly IRPropertyContainer _Master;
		private readonly Identifier _MasterLocation;
		private readonly List<NVPrimitiveNamedValuesEx> _Records;

		internal ExtensionContainer(Identifier location, IRPropertyContainer master, TypeInfo type, List<NVPrimitiveNamedValuesEx> records)
			: base(location, type)
		{
			_Master = master;
			_MasterLocation = master.Location;
			_Records = records;
		}

		/// <summary>
		/// An extension read from its property file; its master is known by location only.
		/// </summary>
		internal ExtensionContainer(Identifier location, PciFileHeader header)
			: base(location, header.Type)
		{
			_MasterLocation = header.Master;
			_Records = new List<NVPrimitiveNamedValuesEx>(header.ReadRecords());
		}

		public override Identifier MasterLocation
		{
			get { return _MasterLocation; }
		}

		protected override NVImplementationIdentifier Implementation
		{
			get { return _Implementation; }
		}

		internal override IEnumerable<NVPrimitiveNamedValuesEx> ReadRecords()
		{
			lock (_Records)
			{
				List<NVPrimitiveNamedValuesEx> copy = new List<NVPrimitiveNamedValuesEx>(_Records.Count);
				foreach (NVPrimitiveNamedValuesEx record in _Records)
				{
					copy.Add((NVPrimitiveNamedValuesEx)record.Clone());
				}
				return copy;
			}
		}

		/// <summary>
		/// Writes the property file at the extension's location.
		/// </summary>
		internal void Save()
		{
			string extension;
			string path = PciCodec.FileName(Location, out extension);
			lock (_Records)
			{
				PciFileWriter.Write(path, PciCodec.PcitExtension, _MasterLocation, Type, _Records);
			}
		}

		/// <summary>
		/// Sets a field of the record at <paramref name="index"/>.
		/// </summary>
		internal void Set(int index, Identifier field, object value)
		{
			lock (_Records)
			{
				_Records[index].SetValueByName(field, Records.Copy(value));
			}
		}

		/// <summary>
		/// Every field of the extension may be changed, whatever record fields select it.
		/// </summary>
		public ICollection<NVMutationTarget> BatchMutableFields
		{
			get
			{
				List<NVMutationTarget> targets = new List<NVMutationTarget>();
				foreach (FieldDescription mutated in Type.Fields)
				{
					NVMutationTarget target = new NVMutationTarget();
					target.Mutated = mutated;
					target.Selectors = new List<FieldDescription>();
					targets.Add(target);
				}
				return targets;
			}
		}

		/// <summary>
		/// Filters see the master's fields beside the extension's when the master is at hand.
		/// </summary>
		public IRBatchPropertyMutator GetBatchPropertyMutator()
		{
			if (_Master == null)
			{
				return new BatchMutator(this, ReadRecords);
			}
			TypeInfo joined = Records.CreateType(JoinFields(_Master.PropertyType, Type));
			return new BatchMutator(this, delegate
			{
				return AugmentedContainer.Join(joined, new IEnumerable<NVPrimitiveNamedValuesEx>[] { Records.ReadAll(_Master), ReadRecords() });
			});
		}

		private static IEnumerable<FieldDescription> JoinFields(TypeInfo first, TypeInfo second)
		{
			List<FieldDescription> fields = new List<FieldDescription>(first.Fields);
			fields.AddRange(second.Fields);
			return fields;
		}
	}

	/// <summary>
	/// The records that a batch mutator tests its filters against, one per record of the target.
	/// </summary>
	internal delegate IEnumerable<NVPrimitiveNamedValuesEx> RecordSource();

	/// <summary>
	/// Queues field changes by filter and applies them to an extension at SyncEnd.
	/// </summary>
	internal sealed class BatchMutator : MarshalByRefObject, IRBatchPropertyMutator
	{
		private readonly ExtensionContainer _Target;
		private readonly RecordSource _Selectors;
		private readonly List<RecordTest> _Tests = new List<RecordTest>();
		private readonly List<Identifier> _Fields = new List<Identifier>();
		private readonly List<object> _Values = new List<object>();
		private BasicRemoteProgressMonitor _Monitor;

		public BatchMutator(ExtensionContainer target, RecordSource selectors)
		{
			_Target = target;
			_Selectors = selectors;
		}

		public IVProgressMonitor SyncBegin()
		{
			_Monitor = new BasicRemoteProgressMonitor();
			return new LocalProgressMonitor(_Monitor);
		}

		/// <summary>
		/// A null filter selects every record.
		/// </summary>
		public void QueueByFilter(NVFilter filter, FieldDescription field, IAnyProperty value)
		{
			if (_Target.Type.GetIndexOfName(field.Name) < 0)
			{
				throw new IllegalArgumentException("The field " + field.Name + " is not a field of the extension.");
			}
			_Tests.Add(RecordFilter.Compile(filter));
			_Fields.Add(field.Name);
			_Values.Add(value.GetObject());
		}

		/// <summary>
		/// Applies the queued changes in order and saves the extension.
		/// </summary>
		public void SyncEnd()
		{
			try
			{
				for (int change = 0; change < _Tests.Count; change++)
				{
					int index = 0;
					foreach (NVPrimitiveNamedValuesEx record in _Selectors())
					{
						if (_Tests[change](record))
						{
							_Target.Set(index, _Fields[change], _Values[change]);
						}
						index++;
					}
				}
				_Tests.Clear();
				_Fields.Clear();
				_Values.Clear();
				_Target.Save();
				if (_Monitor != null)
				{
					_Monitor.SetDone(null);
				}
			}
			catch (Exception e)
			{
				if (_Monitor != null)
				{
					_Monitor.SetFailed(e);
				}
				throw;
			}
		}

		public void Dispose()
		{
		}
	}
}
