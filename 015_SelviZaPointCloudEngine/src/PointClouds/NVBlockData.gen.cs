/*
 * Describes a block of point records as a named-values object with three fields: an iterator of
 * primitive named-value rows, a list of doubles for a transform, and a record count. Each field
 * can be reached by name, by position 0 to 2, or through typed accessors. The static constructor
 * builds a name-to-position table from the type's field metadata, and Indexes hands that table to
 * the base class. Typed getters and setters handle positions 0 to 2 here and pass any other
 * position to the base class, and only RecordCount allows primitive access. Clone and the
 * serialization pair extend the base versions with this class's fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Runtime.Serialization;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.PointCloudEngine.PointClouds;
namespace SelviZa.PointCloudEngine.PointClouds
{
	[Serializable]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	[TypeInfo("SelviZa.PointCloudEngine:" + "com.SelviZa.PointCloudEngine.PointClouds.BlockData", TypeCategory.NamedValues, "SelviZa.ApiFramework:" + "com.SelviZa.ApiFramework.Core.NamedValuesEx"), ]
	public class NVBlockData : NVNamedValues
	{
		
		/// <summary>
		/// Passes a clone of the shared default type info, so an instance never holds the static
		/// object itself, then calls the protected constructor.
		/// </summary>
		public NVBlockData() : this((TypeInfo) _DefaultTypeInfo.Clone(), false)
		{
		}
		
		public NVBlockData(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}
		
		protected NVBlockData(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
		}
		#region Get/set wrappers
		/// <summary>
		/// Returns the single static table shared by all instances, which maps each field name to
		/// its position and is filled in the static constructor.
		/// </summary>
		protected override Hashtable Indexes
		{
			get
			{
				return _Indexes;
			}
		}
		/// <summary>
		/// Index 0 in this attribute is the case 0 used by every by-index switch below.
		/// </summary>
		[Field("Data", 0, "SelviZa.ApiFramework:" + "com.SelviZa.ApiFramework.Core.UniformRemotableIterator< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx >",
			 false)]
		public IVUniformIterator<NVPrimitiveNamedValuesEx> Data
		{
			get
			{
				return _Data;
			}
			set
			{
				this._Data = value;
			}
		}
		/// <summary>
		/// The attribute declares 16 primitive doubles, but the setter stores whatever list it is
		/// given without checking its length.
		/// </summary>
		[Field("TransformMatrix", 1, "SelviZa.ApiFramework:" + "com.SelviZa.ApiFramework.Core.ValuesList< :double >",
			 false, PrimitiveLength = 16)]
		public IList<double> TransformMatrix
		{
			get
			{
				return _TransformMatrix;
			}
			set
			{
				this._TransformMatrix = value;
			}
		}
		/// <summary>
		/// This is the only field with primitive by-index access, and its typed accessors allow
		/// only conversions that cannot lose an int value, as traced in the methods below.
		/// </summary>
		[Field("RecordCount", 2, ":int",
			 false)]
		public int RecordCount
		{
			get
			{
				return _RecordCount;
			}
			set
			{
				this._RecordCount = value;
			}
		}
		#endregion
		#region Get/set by index
		/// <summary>
		/// Positions 0 to 2 return the field objects themselves, with RecordCount boxed as an int,
		/// and other positions fall through to the base.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			switch (index)
			{
				case 0:
					return Data;
				case 1:
					return TransformMatrix;
				case 2:
					return RecordCount;
				default:
					return base.GetValueByIndex(index);
			}
		}
		
		public override void SetValueByIndex(int index, object value)
		{
			switch (index)
			{
				case 0:
					// If value is an object of another type, this cast throws InvalidCastException
					// before the field is assigned.
					Data = (IVUniformIterator<NVPrimitiveNamedValuesEx>) value;
					return;
				case 1:
					TransformMatrix = (IList<double>) value;
					return;
				case 2:
					// RecordCount is a value type, so the boxed value goes through
					// SetPrimitiveByIndex instead of a direct cast like the two cases above.
					SetPrimitiveByIndex(index, value);
					return;
				default:
					base.SetValueByIndex(index, value);
					return;
			}
		}
		
		/// <summary>
		/// None of the three fields is a bool, so every position here throws NoSuchValue, and the
		/// char, byte, short and float getters below follow the same pattern wherever a field
		/// cannot be read as that type.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				case 2:
					throw NoSuchValue();
				default:
					return base.GetBooleanByIndex(index);
			}
		}
		
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					throw InvalidCast();
				default:
					base.SetBooleanByIndex(index, value);
					return;
			}
		}
		
		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				case 2:
					throw NoSuchValue();
				default:
					return base.GetCharByIndex(index);
			}
		}
		
		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					throw InvalidCast();
				default:
					base.SetCharByIndex(index, value);
					return;
			}
		}
		
		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				case 2:
					throw NoSuchValue();
				default:
					return base.GetByteByIndex(index);
			}
		}
		
		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					// A byte always fits in an int, so it widens: for example, 200 sets
					// RecordCount to 200, and SetShortByIndex accepts shorts for the same reason.
					this.RecordCount = value;
					return;
				default:
					base.SetByteByIndex(index, value);
					return;
			}
		}
		
		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				// Reading RecordCount as a short could lose data, as with a count of 70000, so
				// this throws instead of narrowing.
				case 2:
					throw NoSuchValue();
				default:
					return base.GetShortByIndex(index);
			}
		}
		
		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					this.RecordCount = value;
					return;
				default:
					base.SetShortByIndex(index, value);
					return;
			}
		}
		
		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				case 2:
					// The int, long and double getters return RecordCount, because each of those
					// types can hold every int value.
					return RecordCount;
				default:
					return base.GetIntByIndex(index);
			}
		}
		
		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					this.RecordCount = value;
					return;
				default:
					base.SetIntByIndex(index, value);
					return;
			}
		}
		
		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				case 2:
					return RecordCount;
				default:
					return base.GetLongByIndex(index);
			}
		}
		
		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					// A long such as 5000000000 would not fit in the int field, so setting by long
					// throws instead of truncating, and SetDoubleByIndex does the same.
					throw InvalidCast();
				default:
					base.SetLongByIndex(index, value);
					return;
			}
		}
		
		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				case 2:
					throw NoSuchValue();
				default:
					return base.GetFloatByIndex(index);
			}
		}
		
		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					throw InvalidCast();
				default:
					base.SetFloatByIndex(index, value);
					return;
			}
		}
		
		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				case 2:
					return RecordCount;
				default:
					return base.GetDoubleByIndex(index);
			}
		}
		
		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					throw InvalidCast();
				default:
					base.SetDoubleByIndex(index, value);
					return;
			}
		}
		
		/// <summary>
		/// Unlike the other setters this one is protected, and since no field here is an ApiEnum,
		/// all three positions throw.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					throw InvalidCast();
				default:
					base.SetApiEnumByIndex(index, value);
					return;
			}
		}
		#endregion
		#region ICloneable implementation
		public override object Clone()
		{
			// base.Clone supplies the new instance, and this method changes only the matrix
			// afterwards, so _Data and _RecordCount keep whatever base.Clone gave them.
			NVBlockData newInstance = (NVBlockData) base.Clone();
			// A null matrix stays null, and otherwise the clone holds the list returned by
			// ObjectUtilities.Clone instead of this instance's list reference.
			newInstance._TransformMatrix = (IList<double>) ((_TransformMatrix != null) ? ObjectUtilities.Clone(_TransformMatrix) : null);
			return newInstance;
		}
		#endregion ICloneable implementation
		#region ISerializable implementation
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Base fields are written first, then the three fields under the same names the Field
			// attributes use, and DeserializeFields reads them back by those names.
			base.SerializeFields(info, context);
			info.AddValue("Data", _Data);
			info.AddValue("TransformMatrix", _TransformMatrix);
			info.AddValue("RecordCount", _RecordCount);
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			_Data = (IVUniformIterator<NVPrimitiveNamedValuesEx>) info.GetValue("Data", typeof(IVUniformIterator<NVPrimitiveNamedValuesEx>));
			_TransformMatrix = (IList<double>) info.GetValue("TransformMatrix", typeof(IList<double>));
			// RecordCount is read with GetInt32, matching the int written by SerializeFields,
			// while the two object fields are fetched and then cast.
			_RecordCount = info.GetInt32("RecordCount");
		}
		#endregion ISerializable implementation
		private static readonly TypeInfo _DefaultTypeInfo;
		// do not use directly: use Indexes instead
		private static readonly Hashtable _Indexes;
		static NVBlockData()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVBlockData));
			_Indexes = new Hashtable();
			// Each field's position in the type info's Fields list becomes its value, so the field
			// listed third maps to 2.
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
			{
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}
		#region Data fields
		private IVUniformIterator<NVPrimitiveNamedValuesEx> _Data;
		private IList<double> _TransformMatrix;
		private int _RecordCount;
		#endregion Data fields
	}
}
