// Stand-in for the native point-cloud engine's augmented container service
// (IRAugmentedPropertyContainerFactory): an augmented container joins the fields of its members
// record by record (a point cloud and the extensions beside it), and is saved as a .pcix file
// listing its members, which PciCodec reads back. Changes to it go to its extension member.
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
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.PointCloudEngine.Services
{
	/// <summary>
	/// Creates .pcix containers that augment containers of any implementation.
	/// </summary>
	public class AugmentedFactory : MarshalByRefObject, IRAugmentedPropertyContainerFactory
	{
		private readonly NVDataManagementServiceDescription _Description;

		public AugmentedFactory(Identifier uniqueId, ConfigurationElement configuration)
		{
			_Description = Descriptions.DataManagement(uniqueId, "PCI augmented point clouds", "SelviZa.PointCloudEngine.Services.AugmentedFactory",
				Descriptions.Formats(),
				Descriptions.Formats(Descriptions.Format(PciCodec.PcixExtension, "PCI augmented point cloud", new FieldDescription[0], false, true)));
		}

		public NVRemotableServiceDescription RemotableServiceDescription
		{
			get { return (NVRemotableServiceDescription)_Description.Clone(); }
		}

		public IRAugmentedPropertyContainer CreateAugmentedProperties(Identifier location,
			IList<NVAggregateMemberSpecification> parts, NVNamedValues options)
		{
			List<IRPropertyContainer> members = new List<IRPropertyContainer>();
			foreach (NVAggregateMemberSpecification part in parts)
			{
				members.Add(part.Container);
			}
			AugmentedContainer augmented = new AugmentedContainer(location, members);
			augmented.Save();
			return augmented;
		}
	}

	/// <summary>
	/// The members' records joined record by record; the fields of the first member that holds a
	/// field of a name give its value.
	/// </summary>
	public class AugmentedContainer : Container, IRProperties3D, IRAugmentedPropertyContainer, IRMutablePropertyContainer
	{
		private const string _Magic = "SZPCIX 1";

		private static readonly NVImplementationIdentifier _Implementation = Records.Implementation("SelviZa.PointCloudEngine.Services.Augmented");

		private readonly List<IRPropertyContainer> _Members;

		internal AugmentedContainer(Identifier location, List<IRPropertyContainer> members)
			: base(location, JoinedType(members))
		{
			_Members = members;
		}

		private static TypeInfo JoinedType(List<IRPropertyContainer> members)
		{
			List<FieldDescription> fields = new List<FieldDescription>();
			foreach (IRPropertyContainer member in members)
			{
				fields.AddRange(member.PropertyType.Fields);
			}
			return Records.CreateType(fields);
		}

		/// <summary>
		/// Joins sequences of records record by record, as long as the first one lasts.
		/// </summary>
		internal static IEnumerable<NVPrimitiveNamedValuesEx> Join(TypeInfo type, IEnumerable<NVPrimitiveNamedValuesEx>[] members)
		{
			IEnumerator<NVPrimitiveNamedValuesEx>[] enumerators = new IEnumerator<NVPrimitiveNamedValuesEx>[members.Length];
			try
			{
				for (int i = 0; i < members.Length; i++)
				{
					enumerators[i] = members[i].GetEnumerator();
				}
				NVPrimitiveNamedValues[] parts = new NVPrimitiveNamedValues[members.Length];
				while (enumerators[0].MoveNext())
				{
					parts[0] = enumerators[0].Current;
					for (int i = 1; i < enumerators.Length; i++)
					{
						parts[i] = enumerators[i].MoveNext() ? enumerators[i].Current : null;
					}
					yield return Records.Project(type, parts);
				}
			}
			finally
			{
				foreach (IEnumerator<NVPrimitiveNamedValuesEx> enumerator in enumerators)
				{
					if (enumerator != null)
					{
						enumerator.Dispose();
					}
				}
			}
		}

		internal override IEnumerable<NVPrimitiveNamedValuesEx> ReadRecords()
		{
			IEnumerable<NVPrimitiveNamedValuesEx>[] members = new IEnumerable<NVPrimitiveNamedValuesEx>[_Members.Count];
			for (int i = 0; i < members.Length; i++)
			{
				members[i] = Records.ReadAll(_Members[i]);
			}
			return Join(Type, members);
		}

		protected override NVImplementationIdentifier Implementation
		{
			get { return _Implementation; }
		}

		public IList<NVPropertyContainerInAggregate> Aggregated
		{
			get
			{
				List<NVPropertyContainerInAggregate> result = new List<NVPropertyContainerInAggregate>();
				for (int i = 0; i < _Members.Count; i++)
				{
					NVPropertyContainerInAggregate member = new NVPropertyContainerInAggregate();
					member.Container = _Members[i];
					member.AggregatedProperties = new NVElementaryNamedValues();
					member.Index = i;
					result.Add(member);
				}
				return result;
			}
		}

		/// <summary>
		/// The extension member that takes changes, if any.
		/// </summary>
		private ExtensionContainer MutableMember
		{
			get
			{
				foreach (IRPropertyContainer member in _Members)
				{
					ExtensionContainer extension = member as ExtensionContainer;
					if (extension != null)
					{
						return extension;
					}
				}
				return null;
			}
		}

		public ICollection<NVMutationTarget> BatchMutableFields
		{
			get
			{
				ExtensionContainer extension = MutableMember;
				return extension == null ? new List<NVMutationTarget>() : extension.BatchMutableFields;
			}
		}

		/// <summary>
		/// Changes the extension member; its filters see every field of the joined records.
		/// </summary>
		public IRBatchPropertyMutator GetBatchPropertyMutator()
		{
			ExtensionContainer extension = MutableMember;
			if (extension == null)
			{
				throw new OperationNotDefinedException("No member of " + Location + " can be changed.");
			}
			return new BatchMutator(extension, ReadRecords);
		}

		/// <summary>
		/// Writes the .pcix file: a first line, then the file of each member, one per line.
		/// </summary>
		internal void Save()
		{
			string extension;
			using (StreamWriter writer = new StreamWriter(PciCodec.FileName(Location, out extension)))
			{
				writer.WriteLine(_Magic);
				foreach (IRPropertyContainer member in _Members)
				{
					writer.WriteLine(PciCodec.FileName(member.Location, out extension));
				}
			}
		}

		/// <summary>
		/// Reads a .pcix file, opening its members through the property policy.
		/// </summary>
		internal static AugmentedContainer Read(Identifier location, string path)
		{
			string[] lines = File.ReadAllLines(path);
			if (lines.Length == 0 || lines[0] != _Magic)
			{
				throw new UnexpectedFormatException("The file " + path + " is not a PCIX file of this layout.");
			}
			PropertyPolicy policy = new PropertyPolicy();
			List<IRPropertyContainer> members = new List<IRPropertyContainer>();
			for (int i = 1; i < lines.Length; i++)
			{
				if (lines[i].Length > 0)
				{
					members.Add(policy.Open(lines[i]));
				}
			}
			return new AugmentedContainer(location, members);
		}
	}
}
