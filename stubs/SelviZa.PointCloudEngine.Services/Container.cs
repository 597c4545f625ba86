// Stand-in for the property containers of the native point-cloud engine: the common part of the
// in-memory and file-backed containers that the stand-in services hand out (location, record
// type, metadata, and the records served through GetProperties).
using System;
using System.Collections.Generic;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.PointCloudEngine.Services
{
	/// <summary>
	/// A container whose records come from <see cref="ReadRecords"/>.
	/// </summary>
	public abstract class Container : MarshalByRefObject, IRPropertyContainer
	{
		private readonly Identifier _Location;
		private readonly TypeInfo _Type;
		private NVElementaryNamedValues _Metadata;

		protected Container(Identifier location, TypeInfo type)
		{
			_Location = location;
			_Type = type;
		}

		public Identifier Location
		{
			get { return _Location; }
		}

		public virtual Identifier MasterLocation
		{
			get { return _Location; }
		}

		public TypeInfo PropertyType
		{
			get { return (TypeInfo)_Type.Clone(); }
		}

		internal TypeInfo Type
		{
			get { return _Type; }
		}

		/// <summary>
		/// Built once, on first use, since it may take a pass over the records.
		/// </summary>
		public NVElementaryNamedValues IntrinsicMetadata
		{
			get
			{
				lock (this)
				{
					if (_Metadata == null)
					{
						_Metadata = BuildMetadata();
					}
					return (NVElementaryNamedValues)_Metadata.Clone();
				}
			}
		}

		/// <summary>
		/// The implementation type, record count and, for records with a 3D location, bounding box.
		/// </summary>
		protected virtual NVElementaryNamedValuesEx BuildMetadata()
		{
			long count = 0;
			NVBox3D box = null;
			bool hasLocation = _Type.GetIndexOfName(WellKnownFields.Location3DProperty.Name) >= 0;
			foreach (NVPrimitiveNamedValuesEx record in ReadRecords())
			{
				count++;
				if (hasLocation)
				{
					box = Include(box, Records.Location(record));
				}
			}
			NVElementaryNamedValuesEx metadata = Records.Metadata(Implementation, count);
			if (box != null)
			{
				metadata.AddField(WellKnownFields.BoundingBoxMetadata, box);
			}
			return metadata;
		}

		private static NVBox3D Include(NVBox3D box, NVDouble3D point)
		{
			if (box == null)
			{
				box = new NVBox3D();
				box.Min = (NVDouble3D)point.Clone();
				box.Max = (NVDouble3D)point.Clone();
				return box;
			}
			box.Min.X = Math.Min(box.Min.X, point.X);
			box.Min.Y = Math.Min(box.Min.Y, point.Y);
			box.Min.Z = Math.Min(box.Min.Z, point.Z);
			box.Max.X = Math.Max(box.Max.X, point.X);
			box.Max.Y = Math.Max(box.Max.Y, point.Y);
			box.Max.Z = Math.Max(box.Max.Z, point.Z);
			return box;
		}

		/// <summary>
		/// The implementation type that the policies match services against.
		/// </summary>
		protected abstract NVImplementationIdentifier Implementation { get; }

		/// <summary>
		/// The records, in the layout of the container's type, read afresh on every call.
		/// </summary>
		internal abstract IEnumerable<NVPrimitiveNamedValuesEx> ReadRecords();

		public IVUniformIterator<NVPrimitiveNamedValuesEx> GetProperties()
		{
			return Records.Iterate((TypeInfo)_Type.Clone(), ReadRecords());
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Nothing is held open between reads.
		/// </summary>
		public virtual void Dispose()
		{
		}
	}
}
