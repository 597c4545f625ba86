/*
 * Makes an integer 2D box available as named values, with two NVInt2D corners, Min at index 0 and
 * Max at index 1. The static constructor builds a shared name-to-index table from the class's type
 * info, and Indexes hands it to the base class. The typed primitive getters and setters reject
 * both indexes, because each corner is a composite value; every other index goes to the base.
 * Clone gives the copy its own corners. Every serialization path writes base data first, then Min,
 * then Max, and reads them back in the same order.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
namespace SelviZa.PointCloudEngine.Images
{
	[Serializable()]
	
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.Images.IntBox2D", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	public class NVIntBox2D : NVPrimitiveNamedValues
	{
		/// <summary>
		/// Built once from this class. The parameterless constructor clones it, so changing one
		/// instance's type info never alters the shared default.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		/// <summary>
		/// Maps each field name to its position in the default type info's field list. All
		/// instances share this one table, including instances built with a different TypeInfo.
		/// </summary>
		private static readonly Hashtable _Indexes;
		private NVInt2D _Min;
		private NVInt2D _Max;
		protected override Hashtable Indexes
		{
			get
			{
				return _Indexes;
			}
		}
		/// <summary>
		/// Stores each field name against its loop position. For example, if Fields lists Min then
		/// Max, "Min" maps to 0 and "Max" maps to 1, which matches the Field attributes and the
		/// switch cases below. A repeated name keeps its later position.
		/// </summary>
		static NVIntBox2D()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVIntBox2D));
			_Indexes = new Hashtable();
			for (int i = 0; i < NVIntBox2D._DefaultTypeInfo.Fields.Count; i++)
			{
				NVIntBox2D._Indexes[NVIntBox2D._DefaultTypeInfo.Fields[i].Name] = i;
			}
		}
		public NVIntBox2D() : this((TypeInfo)NVIntBox2D._DefaultTypeInfo.Clone(), false)
		{
		}
		public NVIntBox2D(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}
		/// <summary>
		/// Both corners start as fresh NVInt2D objects, so they are non-null after construction.
		/// Deserialize and the index-based read methods depend on this, because they read into the
		/// existing objects instead of replacing them.
		/// </summary>
		protected NVIntBox2D(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			_Min = new NVInt2D();
			_Max = new NVInt2D();
		}
		/// <summary>
		/// The setter stores the given reference without copying it, so the caller and this box
		/// share that NVInt2D until Clone is used.
		/// </summary>
		[Field("Min", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Int2D", false)]
		public NVInt2D Min
		{
			get
			{
				return this._Min;
			}
			set
			{
				this._Min = value;
			}
		}
		[Field("Max", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Int2D", false)]
		public NVInt2D Max
		{
			get
			{
				return this._Max;
			}
			set
			{
				this._Max = value;
			}
		}
		/// <summary>
		/// Index 0 returns Min and index 1 returns Max. Any other index, including the negative
		/// indexes that the range methods below send to the base, is answered by the base class.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			switch (index)
			{
			case 0:
				return this.Min;
			case 1:
				return this.Max;
			default:
				return base.GetValueByIndex(index);
			}
		}
		/// <summary>
		/// The cast throws if the value is not an NVInt2D. A null value passes the cast and is
		/// stored as a corner.
		/// </summary>
		public override void SetValueByIndex(int index, object value)
		{
			switch (index)
			{
			case 0:
				this.Min = (NVInt2D)value;
				return;
			case 1:
				this.Max = (NVInt2D)value;
				return;
			default:
				base.SetValueByIndex(index, value);
				return;
			}
		}
		/// <summary>
		/// Indexes 0 and 1 hold NVInt2D objects rather than booleans, so reading them as a
		/// primitive throws NoSuchValue. The same pattern repeats for char, byte, short, int, long,
		/// float and double.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			switch (index)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetBooleanByIndex(index);
			}
		}
		/// <summary>
		/// Writing a primitive into either corner throws InvalidCast. The setters for the other
		/// primitive types and ApiEnum follow the same rule.
		/// </summary>
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch (index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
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
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetCharByIndex(index);
			}
		}
		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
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
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetByteByIndex(index);
			}
		}
		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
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
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetShortByIndex(index);
			}
		}
		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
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
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetIntByIndex(index);
			}
		}
		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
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
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetLongByIndex(index);
			}
		}
		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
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
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetFloatByIndex(index);
			}
		}
		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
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
				throw NVNamedValues.NoSuchValue();
			case 1:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetDoubleByIndex(index);
			}
		}
		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetDoubleByIndex(index, value);
				return;
			}
		}
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch (index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			case 1:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetApiEnumByIndex(index, value);
				return;
			}
		}
		/// <summary>
		/// After the base copy, both corners are replaced with clones of this instance's corners.
		/// The returned box then holds corner objects of its own instead of references to the
		/// original's.
		/// </summary>
		public override object Clone()
		{
			NVIntBox2D nVIntBox2D = (NVIntBox2D)base.Clone();
			nVIntBox2D._Min = (NVInt2D)((NVNamedValues)this._Min).Clone();
			nVIntBox2D._Max = (NVInt2D)((NVNamedValues)this._Max).Clone();
			return nVIntBox2D;
		}
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Base fields go first, then each corner under its field name. DeserializeFields looks
			// up these same names.
			base.SerializeFields(info, context);
			info.AddValue("Min", this._Min);
			info.AddValue("Max", this._Max);
		}
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			// Unlike Deserialize, this path replaces the corner objects with the deserialized
			// instances.
			this._Min = (NVInt2D)info.GetValue("Min", typeof(NVInt2D));
			this._Max = (NVInt2D)info.GetValue("Max", typeof(NVInt2D));
		}
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			// The writes carry no names, so Deserialize must read base, Min and Max in exactly
			// this order.
			base.Serialize(serializer);
			serializer.Write(this._Min);
			serializer.Write(this._Max);
		}
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);
			deserializer.Read(this._Min);
			deserializer.Read(this._Max);
		}
		/// <summary>
		/// A negative index belongs to the base class, 0 writes Min, 1 writes Max, and any index of
		/// 2 or more throws IndexOutOfBounds.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			if (index < 0)
			{
				base.SerializeByIndex(serializer, index);
				return;
			}
			switch (index)
			{
			case 0:
				serializer.Write(this._Min);
				return;
			case 1:
				serializer.Write(this._Max);
				return;
			default:
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}
		/// <summary>
		/// This mirrors SerializeByIndex and reads into the existing corner object for index 0 or
		/// 1.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			if (index < 0)
			{
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			switch (index)
			{
			case 0:
				deserializer.Read(this._Min);
				return;
			case 1:
				deserializer.Read(this._Max);
				return;
			default:
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}
		/// <summary>
		/// The range is inclusive. Its negative part goes to the base with the end capped at -1,
		/// then start moves to 0. For example, start -2 and end 1 gives the base (-2, -1) and then
		/// writes Min and Max. Start -2 and end -1 ends after the base call, because end is then
		/// below start. Start 0 and end 0 writes only Min, and start 1 and end 1 takes the default
		/// branch and writes Max.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			if (start < 0)
			{
				base.InnerSerializeByIndexRange(serializer, start, (end >= 0) ? -1 : end);
				start = 0;
			}
			if (end >= start)
			{
				switch (start)
				{
				case 0:
					serializer.Write(this._Min);
					if (end == 0)
					{
						return;
					}
					serializer.Write(this._Max);
					return;
				default:
					serializer.Write(this._Max);
					return;
				}
			}
		}
		/// <summary>
		/// This splits the range the same way as InnerSerializeByIndexRange, so a stream written
		/// for a given start and end reads back with the same pair.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			if (start < 0)
			{
				base.InnerDeserializeByIndexRange(deserializer, start, (end >= 0) ? -1 : end);
				start = 0;
			}
			if (end >= start)
			{
				switch (start)
				{
				case 0:
					deserializer.Read(this._Min);
					if (end == 0)
					{
						return;
					}
					deserializer.Read(this._Max);
					return;
				default:
					deserializer.Read(this._Max);
					return;
				}
			}
		}
	}
}
