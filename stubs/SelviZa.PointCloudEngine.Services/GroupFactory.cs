// Stand-in for the native point-cloud engine's group service (IRPropertyContainerGroupFactory): a
// group holds several containers one after the other, each moved by its own transform (the
// Standard.General.Transform of its aggregated properties: scale, then rotation, then
// translation), and is saved as a .pcg file listing its members and transforms, which PciCodec
// reads back.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.Tuples;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;

using ApiWellKnownFields = SelviZa.ApiFramework.Properties.WellKnownFields;

namespace SelviZa.PointCloudEngine.Services
{
	/// <summary>
	/// Creates .pcg groups of containers of any implementation.
	/// </summary>
	public class GroupFactory : MarshalByRefObject, IRPropertyContainerGroupFactory
	{
		private readonly NVDataManagementServiceDescription _Description;

		public GroupFactory(Identifier uniqueId, ConfigurationElement configuration)
		{
			_Description = Descriptions.DataManagement(uniqueId, "PCI point cloud groups", "SelviZa.PointCloudEngine.Services.GroupFactory",
				Descriptions.Formats(),
				Descriptions.Formats(Descriptions.Format(PciCodec.PcgExtension, "PCI point cloud group", new FieldDescription[0], false, true)));
		}

		public NVRemotableServiceDescription RemotableServiceDescription
		{
			get { return (NVRemotableServiceDescription)_Description.Clone(); }
		}

		/// <summary>
		/// The group's fields are the required ones and the optional ones some member holds; a
		/// member lacking a field gives it the default value.
		/// </summary>
		public IRPropertyContainerGroup CreateGroupedProperties(Identifier location,
			IList<NVAggregateMemberSpecification> parts, IList<FieldDescription> requiredFields,
			IList<FieldDescription> optionalFields, NVPrimitiveNamedValues defaultValue, NVNamedValues options)
		{
			List<FieldDescription> fields = new List<FieldDescription>(requiredFields);
			List<GroupMember> members = new List<GroupMember>();
			foreach (NVAggregateMemberSpecification part in parts)
			{
				members.Add(GroupMember.FromProperties(part.Container, part.AggregatedProperties));
				if (optionalFields != null)
				{
					foreach (FieldDescription field in optionalFields)
					{
						if (part.Container.PropertyType.Fields.Contains(field))
						{
							fields.Add(field);
						}
					}
				}
			}
			double unitsToMeters = options == null ? double.NaN
				: options.GetDoubleByName(WellKnownFields.UnitsToMetersOption.Name, double.NaN);
			GroupContainer group = new GroupContainer(location, members, Records.CreateType(fields), defaultValue, unitsToMeters);
			group.Save();
			return group;
		}
	}

	/// <summary>
	/// A member of a group and the transform that moves its points into the group.
	/// </summary>
	internal sealed class GroupMember
	{
		public readonly IRPropertyContainer Container;
		public readonly Vector3D Scale;
		public readonly Quaternion Rotation;
		public readonly Vector3D Translation;

		public GroupMember(IRPropertyContainer container, Vector3D scale, Quaternion rotation, Vector3D translation)
		{
			Container = container;
			Scale = scale;
			Rotation = rotation;
			Translation = translation;
		}

		/// <summary>
		/// A member moved by the transform of its aggregated properties (scale or scale vector,
		/// rotation quaternion, translation); a member without one is not moved.
		/// </summary>
		public static GroupMember FromProperties(IRPropertyContainer container, NVElementaryNamedValues properties)
		{
			Vector3D scale = new Vector3D(1.0, 1.0, 1.0);
			Quaternion rotation = new Quaternion(0.0, 0.0, 0.0, 1.0);
			Vector3D translation = new Vector3D(0.0, 0.0, 0.0);
			NVNamedValues transform = properties == null ? null
				: (NVNamedValues)properties.GetValueByName(ApiWellKnownFields.TransformGeneral.Name, null);
			if (transform != null)
			{
				double uniform = transform.GetDoubleByName(WellKnownFields.ScaleTransform.Name, 1.0);
				NVDouble3D vector = (NVDouble3D)transform.GetValueByName(WellKnownFields.ScaleVectorTransform.Name, null);
				scale = vector == null ? new Vector3D(uniform, uniform, uniform)
					: new Vector3D(vector.X * uniform, vector.Y * uniform, vector.Z * uniform);
				NVQuaternion quaternion = (NVQuaternion)transform.GetValueByName(WellKnownFields.RotationQuaternionTransform.Name, null);
				if (quaternion != null)
				{
					rotation = new Quaternion(quaternion.U, quaternion.V, quaternion.W, quaternion.S);
				}
				NVDouble3D offset = (NVDouble3D)transform.GetValueByName(WellKnownFields.TranslationTransform.Name, null);
				if (offset != null)
				{
					translation = new Vector3D(offset.X, offset.Y, offset.Z);
				}
			}
			return new GroupMember(container, scale, rotation, translation);
		}

		/// <summary>
		/// Scales, rotates and then translates a point.
		/// </summary>
		public NVDouble3D Apply(NVDouble3D point)
		{
			Point3D scaled = new Point3D(point.X * Scale.X, point.Y * Scale.Y, point.Z * Scale.Z);
			Point3D moved = (Rotation * scaled) + Translation;
			NVDouble3D result = new NVDouble3D();
			result.X = moved.X;
			result.Y = moved.Y;
			result.Z = moved.Z;
			return result;
		}

		/// <summary>
		/// The member's file and its transform, as one line of a .pcg file.
		/// </summary>
		public string ToLine()
		{
			string extension;
			return string.Format(CultureInfo.InvariantCulture, "{0}|{1},{2},{3}|{4},{5},{6},{7}|{8},{9},{10}",
				PciCodec.FileName(Container.Location, out extension),
				Scale.X, Scale.Y, Scale.Z,
				Rotation.Uvw.X, Rotation.Uvw.Y, Rotation.Uvw.Z, Rotation.Scalar,
				Translation.X, Translation.Y, Translation.Z);
		}

		public static GroupMember FromLine(string line, PropertyPolicy policy)
		{
			string[] parts = line.Split('|');
			double[] s = Numbers(parts[1]), r = Numbers(parts[2]), t = Numbers(parts[3]);
			return new GroupMember(policy.Open(parts[0]), new Vector3D(s[0], s[1], s[2]),
				new Quaternion(r[0], r[1], r[2], r[3]), new Vector3D(t[0], t[1], t[2]));
		}

		private static double[] Numbers(string text)
		{
			string[] items = text.Split(',');
			double[] result = new double[items.Length];
			for (int i = 0; i < items.Length; i++)
			{
				result[i] = double.Parse(items[i], CultureInfo.InvariantCulture);
			}
			return result;
		}
	}

	/// <summary>
	/// The records of the members one after the other, moved by the members' transforms.
	/// </summary>
	public class GroupContainer : Container, IRProperties3D, IRPropertyContainerGroup
	{
		private const string _Magic = "SZPCG 1";

		private static readonly NVImplementationIdentifier _Implementation = Records.Implementation("SelviZa.PointCloudEngine.Services.Group");

		private readonly List<GroupMember> _Members;
		private readonly NVPrimitiveNamedValues _Defaults;
		private readonly double _UnitsToMeters;

		internal GroupContainer(Identifier location, List<GroupMember> members, TypeInfo type, NVPrimitiveNamedValues defaults, double unitsToMeters)
			: base(location, type)
		{
			_Members = members;
			_Defaults = defaults;
			_UnitsToMeters = unitsToMeters;
		}

		protected override NVImplementationIdentifier Implementation
		{
			get { return _Implementation; }
		}

		/// <summary>
		/// Adds the units the group was given, if any.
		/// </summary>
		protected override NVElementaryNamedValuesEx BuildMetadata()
		{
			NVElementaryNamedValuesEx metadata = base.BuildMetadata();
			if (!double.IsNaN(_UnitsToMeters))
			{
				metadata.AddField(WellKnownFields.UnitsToMetersMetadata, _UnitsToMeters);
			}
			return metadata;
		}

		internal override IEnumerable<NVPrimitiveNamedValuesEx> ReadRecords()
		{
			bool hasLocation = Type.GetIndexOfName(WellKnownFields.Location3DProperty.Name) >= 0;
			foreach (GroupMember member in _Members)
			{
				foreach (NVPrimitiveNamedValuesEx record in Records.ReadAll(member.Container))
				{
					NVPrimitiveNamedValuesEx result = Records.Project(Type, record, _Defaults);
					if (hasLocation)
					{
						result.SetValueByName(WellKnownFields.Location3DProperty.Name, member.Apply(Records.Location(result)));
					}
					yield return result;
				}
			}
		}

		public IList<NVPropertyContainerInAggregate> Aggregated
		{
			get
			{
				List<NVPropertyContainerInAggregate> result = new List<NVPropertyContainerInAggregate>();
				for (int i = 0; i < _Members.Count; i++)
				{
					NVPropertyContainerInAggregate member = new NVPropertyContainerInAggregate();
					member.Container = _Members[i].Container;
					member.AggregatedProperties = new NVElementaryNamedValues();
					member.Index = i;
					result.Add(member);
				}
				return result;
			}
		}

		/// <summary>
		/// Writes the .pcg file: a first line, the group's fields, then one line per member.
		/// </summary>
		internal void Save()
		{
			string extension;
			using (StreamWriter writer = new StreamWriter(PciCodec.FileName(Location, out extension)))
			{
				writer.WriteLine(_Magic);
				writer.WriteLine(Convert.ToBase64String(TypeBytes(Type)));
				writer.WriteLine(double.IsNaN(_UnitsToMeters) ? "" : _UnitsToMeters.ToString("R", CultureInfo.InvariantCulture));
				foreach (GroupMember member in _Members)
				{
					writer.WriteLine(member.ToLine());
				}
			}
		}

		private static byte[] TypeBytes(TypeInfo type)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, type);
				return stream.ToArray();
			}
		}

		/// <summary>
		/// Reads a .pcg file, opening its members through the property policy.
		/// </summary>
		internal static GroupContainer Read(Identifier location, string path)
		{
			string[] lines = File.ReadAllLines(path);
			if (lines.Length < 3 || lines[0] != _Magic)
			{
				throw new UnexpectedFormatException("The file " + path + " is not a PCG file of this layout.");
			}
			TypeInfo type;
			using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(lines[1])))
			{
				type = (TypeInfo)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);
			}
			double unitsToMeters = lines[2].Length == 0 ? double.NaN : double.Parse(lines[2], CultureInfo.InvariantCulture);
			PropertyPolicy policy = new PropertyPolicy();
			List<GroupMember> members = new List<GroupMember>();
			for (int i = 3; i < lines.Length; i++)
			{
				if (lines[i].Length > 0)
				{
					members.Add(GroupMember.FromLine(lines[i], policy));
				}
			}
			return new GroupContainer(location, members, type, null, unitsToMeters);
		}
	}
}
