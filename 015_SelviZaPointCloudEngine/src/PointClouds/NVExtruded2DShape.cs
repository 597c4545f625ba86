/*
 * Holds three named values, an orthographic flag, a world transform and a Z range, and exposes
 * them as typed properties and through index-based accessors. A static table, built once from the
 * type's field descriptions, maps each field name to its position. The switches in every accessor
 * use those same positions 0, 1 and 2, so the Field attribute indexes, the switch cases and the
 * serialization keys must stay in step. Indexes outside 0–2 go to the base class, and typed
 * accessors for a type none of the three fields has throw the framework's errors.
 */
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Tuples;
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace SelviZa.PointCloudEngine.PointClouds
{
	[Serializable]
	[TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Extruded2DShape", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class NVExtruded2DShape : NVElementaryNamedValues
	{
		/// <summary>
		/// Type description read once from this class's attributes; the parameterless constructor
		/// passes on a clone of it rather than this shared object.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;

		/// <summary>
		/// Maps field name to index and is filled only in the static constructor. It is returned
		/// for every instance, whatever TypeInfo that instance was built with.
		/// </summary>
		private static readonly System.Collections.Hashtable _Indexes;

		private bool _IsOrthographic;

		private NVTransform _ToWorldTransform;

		private NVDouble2D _ZRange;

		/// <summary>
		/// Supplies the base class with the shared static name-to-index table rather than a
		/// per-instance one.
		/// </summary>
		protected override System.Collections.Hashtable Indexes
		{
			get
			{
				return NVExtruded2DShape._Indexes;
			}
		}

		/// <summary>
		/// The index in each Field attribute must equal the case number used for that field in
		/// every switch below.
		/// </summary>
		[Field("IsOrthographic", 0, ":boolean", false)]
		public bool IsOrthographic
		{
			get
			{
				return this._IsOrthographic;
			}
			set
			{
				this._IsOrthographic = value;
			}
		}

		[Field("ToWorldTransform", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Transform", false)]
		public NVTransform ToWorldTransform
		{
			get
			{
				return this._ToWorldTransform;
			}
			set
			{
				this._ToWorldTransform = value;
			}
		}

		[Field("ZRange", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double2D", false)]
		public NVDouble2D ZRange
		{
			get
			{
				return this._ZRange;
			}
			set
			{
				this._ZRange = value;
			}
		}

		/// <summary>
		/// For each field description in order, records its name against its position in Fields,
		/// which is the number the switches below dispatch on.
		/// </summary>
		static NVExtruded2DShape()
		{
			NVExtruded2DShape._DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVExtruded2DShape));
			NVExtruded2DShape._Indexes = new System.Collections.Hashtable();
			for (int i = 0; i < NVExtruded2DShape._DefaultTypeInfo.Fields.Count; i++)
			{
				NVExtruded2DShape._Indexes[NVExtruded2DShape._DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		/// <summary>
		/// Hands the base a clone of the static description instead of the shared object itself.
		/// </summary>
		public NVExtruded2DShape() : this((TypeInfo)NVExtruded2DShape._DefaultTypeInfo.Clone(), false)
		{
		}

		public NVExtruded2DShape(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}

		protected NVExtruded2DShape(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
		}

		/// <summary>
		/// Index 0 returns the flag boxed as a bool, and 1 and 2 return the stored references,
		/// which may be null. Any other index, negatives included, is left to the base class.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			int num = index;
			switch (num)
			{
			case 0:
				return this.IsOrthographic;
			case 1:
				return this.ToWorldTransform;
			case 2:
				return this.ZRange;
			default:
				return base.GetValueByIndex(index);
			}
		}

		/// <summary>
		/// The casts for 1 and 2 throw InvalidCastException when the value has another type, while
		/// null passes the cast and clears the field.
		/// </summary>
		public override void SetValueByIndex(int index, object value)
		{
			int num = index;
			switch (num)
			{
			case 0:
				// The flag goes through the base's primitive setter, not through a direct
				// assignment like the other two cases.
				base.SetPrimitiveByIndex(index, value);
				return;
			case 1:
				this.ToWorldTransform = (NVTransform)value;
				return;
			case 2:
				this.ZRange = (NVDouble2D)value;
				return;
			default:
				base.SetValueByIndex(index, value);
				return;
			}
		}

		/// <summary>
		/// Only index 0 holds a boolean. Asking for a boolean at 1 or 2 throws the no-such-value
		/// error instead of converting.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			int num = index;
			switch (num)
			{
			case 0:
				return this.IsOrthographic;
			case 1:
				throw NVNamedValues.NoSuchValue();
			case 2:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetBooleanByIndex(index);
			}
		}

		/// <summary>
		/// A boolean written to the transform or range slot is a type mismatch and throws the
		/// invalid-cast error.
		/// </summary>
		public override void SetBooleanByIndex(int index, bool value)
		{
			int num = index;
			switch (num)
			{
			case 0:
				this.IsOrthographic = value;
				return;
			case 1:
				throw NVNamedValues.InvalidCast();
			case 2:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetBooleanByIndex(index, value);
				return;
			}
		}

		/// <summary>
		/// None of the three fields is a char, so every local index throws. Across this family,
		/// getters use the no-such-value error and setters the invalid-cast error, and only indexes
		/// beyond this class reach the base.
		/// </summary>
		public override char GetCharByIndex(int index)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			case 2:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetCharByIndex(index);
			}
		}

		public override void SetCharByIndex(int index, char value)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
			case 2:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetCharByIndex(index, value);
				return;
			}
		}

		public override byte GetByteByIndex(int index)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			case 2:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetByteByIndex(index);
			}
		}

		public override void SetByteByIndex(int index, byte value)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
			case 2:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetByteByIndex(index, value);
				return;
			}
		}

		public override short GetShortByIndex(int index)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			case 2:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetShortByIndex(index);
			}
		}

		public override void SetShortByIndex(int index, short value)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
			case 2:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetShortByIndex(index, value);
				return;
			}
		}

		public override int GetIntByIndex(int index)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			case 2:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetIntByIndex(index);
			}
		}

		public override void SetIntByIndex(int index, int value)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
			case 2:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetIntByIndex(index, value);
				return;
			}
		}

		public override long GetLongByIndex(int index)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			case 2:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetLongByIndex(index);
			}
		}

		public override void SetLongByIndex(int index, long value)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
			case 2:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetLongByIndex(index, value);
				return;
			}
		}

		public override float GetFloatByIndex(int index)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			case 2:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetFloatByIndex(index);
			}
		}

		public override void SetFloatByIndex(int index, float value)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
			case 2:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetFloatByIndex(index, value);
				return;
			}
		}

		public override double GetDoubleByIndex(int index)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			case 2:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetDoubleByIndex(index);
			}
		}

		public override void SetDoubleByIndex(int index, double value)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
			case 2:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetDoubleByIndex(index, value);
				return;
			}
		}

		/// <summary>
		/// The same mismatch rule applies to enum values, because no field here is an enum.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			int num = index;
			switch (num)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
			case 2:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetApiEnumByIndex(index, value);
				return;
			}
		}

		/// <summary>
		/// A transform or range that is not set stays null in the clone. The copies keep
		/// the clone from sharing them with the original.
		/// </summary>
		public override object Clone()
		{
			NVExtruded2DShape nVExtruded2DShape = (NVExtruded2DShape)base.Clone();
			// The cast to NVNamedValues selects that type's Clone, and its object result is cast
			// back to the field's type.
			nVExtruded2DShape._ToWorldTransform = this._ToWorldTransform == null ? null : (NVTransform)((NVNamedValues)this._ToWorldTransform).Clone();
			nVExtruded2DShape._ZRange = this._ZRange == null ? null : (NVDouble2D)((NVNamedValues)this._ZRange).Clone();
			return nVExtruded2DShape;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Base fields are written first, matching the order DeserializeFields reads them. The
			// keys here must match the keys read there exactly.
			base.SerializeFields(info, context);
			info.AddValue("IsOrthographic", this._IsOrthographic);
			info.AddValue("ToWorldTransform", this._ToWorldTransform);
			info.AddValue("ZRange", this._ZRange);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			// GetBoolean throws SerializationException if the key is absent from the stored data.
			this._IsOrthographic = info.GetBoolean("IsOrthographic");
			// A null stored by SerializeFields comes back as null, which is the same unset state
			// that Clone preserves.
			this._ToWorldTransform = (NVTransform)info.GetValue("ToWorldTransform", typeof(NVTransform));
			this._ZRange = (NVDouble2D)info.GetValue("ZRange", typeof(NVDouble2D));
		}
	}
}
