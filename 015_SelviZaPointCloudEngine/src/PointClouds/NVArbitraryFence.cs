namespace SelviZa.PointCloudEngine.PointClouds
{
	using System;
	using System.Collections;
	using SelviZa.ApiFramework.Core;
	using System.Collections.Generic;
	using SelviZa.ApiFramework.Tuples;
	using System.Runtime.Serialization;
	using System.Security.Permissions;



	/// <summary>An arbitrary fence defines an arbitrarily shaped cutting plane around a set of 2D points using the extruded 2D shape and the fence border points.
	///
	/// <para>A fence can be oriented in the positive Z direction or in the negative Z direction. Modifying the existing values <see cref="Extruded2DShape.FrustumPointCount"/>,
	/// <see cref="Extruded2DShape.ShapeType"/>, <see cref="Extruded2DShape.MinZ"/>, <see cref="Extruded2DShape.MaxZ"/>, <see cref="Extruded2DShape.RadiusXY"/> or
	/// <see cref="FenceBorder"/> will influence shape and also reorientate the border points in the positive or negative shape orientation.</para></summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[Serializable]
	[TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.ArbitraryFence",
		TypeCategory.NamedValues, "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Extruded2DShapeEx")]
	public class NVArbitraryFence : NVExtruded2DShape
	{
#pragma warning disable 414
		/// <summary>
		/// Both statics are filled once in the static constructor and shared by all instances.
		/// Warning 414 is turned off because the compiler may not see all reads of these fields.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		private static readonly Hashtable _Indexes;
#pragma warning restore 414

		private IList<NVDouble2D> _FenceBorder;

		static NVArbitraryFence()
		{
			// Field metadata is read once per type. The parameterless constructor gives each
			// instance its own clone, so changes to one instance's type info never reach this
			// shared default.
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVArbitraryFence));
			_Indexes = new Hashtable();

			// The index map follows the order of the Fields list, so a field's index is its
			// position there. If two fields had the same name, the later position would replace
			// the earlier one.
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
			{
				// Storing the index by name lets callers turn a field name into the number the
				// by-index accessors expect.
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		/// <summary>Gets the field indexes.</summary>
		protected override Hashtable Indexes { get { return _Indexes; } }

		/// <summary>Initializes a new instance of the NVArbitraryFence class.</summary>
		public NVArbitraryFence()
			: this((TypeInfo)_DefaultTypeInfo.Clone())
		{
		}

		/// <summary>Initializes a new instance of the NVArbitraryFence class with the specified type info.</summary>
		/// <param name="typeInfo">The TypeInfo instance to get the current and updated type info from.</param>
		public NVArbitraryFence(TypeInfo typeInfo)
			: this(typeInfo, false)
		{
		}

		/// <summary>Initializes a new instance of the NVArbitraryFence class with the specified type info.  This constructor is protected so you can only create instances of the NVArbitraryFence sub-class.</summary>
		/// <param name="typeInfo">The TypeInfo instance to get the current and updated type info from.</param>
		/// <param name="fromSubclass">This argument is used to overload this constructor from the constructor in the base class.  If <paramref name="fromSubclass"/> is true, then the caller is known to be a subclass and the _typeInfo field will not be set.  Otherwise the caller is known to be a base class and must set the _typeInfo field.</param>
		protected NVArbitraryFence(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
		}

		/// <summary>Gets or sets the border points of the fence.</summary>
		[FieldAttribute("FenceBorder", 3, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double2D >", false)]
		public IList<NVDouble2D> FenceBorder
		{
			get { return _FenceBorder; }
			// The given list is stored as it is, with no copy and no null check, so later changes
			// the caller makes to that list show up in this fence.
			set { _FenceBorder = value; }
		}

		/// <summary>Gets this instance's value by field name index number.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to get the value for.</param>
		/// <returns>the field value of the specified index</returns>
		public override object GetValueByIndex(int index)
		{
			// Each by-index override below handles only index 3 and passes all other indexes to
			// the base, so adding a field means adding a case to every one of them.
			switch (index)
			{
				// Index 3 is the position given to FenceBorder in its FieldAttribute. Every other
				// index belongs to the inherited shape fields and goes to the base class, so this
				// number must stay in step with the attribute.
				case 3: return FenceBorder;
				default: return base.GetValueByIndex(index);
			}
		}

		/// <summary>Sets this instance's field value by name index number.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to use when setting a value.</param>
		/// <param name="value">The value to set the field to.</param>
		public override void SetValueByIndex(int index, object value)
		{
			switch (index)
			{
				// The value must be an IList of NVDouble2D or null. Any other type makes the cast
				// throw InvalidCastException before the field changes.
				case 3: FenceBorder = (IList<NVDouble2D>)value; break;
				default: base.SetValueByIndex(index, value); break;
			}
		}

		/// <summary>Gets this instance's boolean value by field name index number.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to get the value for.</param>
		/// <returns>the field value of the specified index</returns>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override bool GetBooleanByIndex(int index)
		{
			switch (index)
			{
				// The border is a list, so no scalar getter can return it. Every typed getter
				// reports NoSuchValue for index 3, and callers must read it through
				// GetValueByIndex.
				case 3: throw NVNamedValues.NoSuchValue();
				default: return base.GetBooleanByIndex(index);
			}
		}

		/// <summary>Sets this instance's field value by name index number as boolean type.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to use when setting a value.</param>
		/// <param name="value">The value to set the field to.</param>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch (index)
			{
				// Writing a scalar into the list field is refused with InvalidCast. The same rule
				// applies to every typed setter, including SetApiEnumByIndex.
				case 3: throw NVNamedValues.InvalidCast();
				default: base.SetBooleanByIndex(index, value); break;
			}
		}

		/// <summary>Gets this instance's char value by field name index number.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to get the value for.</param>
		/// <returns>the field value of the specified index</returns>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.NoSuchValue();
				default: return base.GetCharByIndex(index);
			}
		}

		/// <summary>Sets this instance's field value by name index number as char type.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to use when setting a value.</param>
		/// <param name="value">The value to set the field to.</param>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.InvalidCast();
				default: base.SetCharByIndex(index, value); break;
			}
		}

		/// <summary>Gets this instance's byte value by field name index number.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to get the value for.</param>
		/// <returns>the field value of the specified index</returns>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.NoSuchValue();
				default: return base.GetByteByIndex(index);
			}
		}

		/// <summary>Sets this instance's field value by name index number as byte type.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to use when setting a value.</param>
		/// <param name="value">The value to set the field to.</param>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.InvalidCast();
				default: base.SetByteByIndex(index, value); break;
			}
		}

		/// <summary>Gets this instance's short value by field name index number.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to get the value for.</param>
		/// <returns>the field value of the specified index</returns>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.NoSuchValue();
				default: return base.GetShortByIndex(index);
			}
		}

		/// <summary>Sets this instance's field value by name index number as short type.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to use when setting a value.</param>
		/// <param name="value">The value to set the field to.</param>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.InvalidCast();
				default: base.SetShortByIndex(index, value); break;
			}
		}

		/// <summary>Gets this instance's int value by field name index number.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to get the value for.</param>
		/// <returns>the field value of the specified index</returns>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.NoSuchValue();
				default: return base.GetIntByIndex(index);
			}
		}

		/// <summary>Sets this instance's field value by name index number as int type.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to use when setting a value.</param>
		/// <param name="value">The value to set the field to.</param>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.InvalidCast();
				default: base.SetIntByIndex(index, value); break;
			}
		}

		/// <summary>Gets this instance's long value by field name index number.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to get the value for.</param>
		/// <returns>the field value of the specified index</returns>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.NoSuchValue();
				default: return base.GetLongByIndex(index);
			}
		}

		/// <summary>Sets this instance's field value by name index number as long type.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to use when setting a value.</param>
		/// <param name="value">The value to set the field to.</param>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.InvalidCast();
				default: base.SetLongByIndex(index, value); break;
			}
		}

		/// <summary>Gets this instance's float value by field name index number.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to get the value for.</param>
		/// <returns>the field value of the specified index</returns>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.NoSuchValue();
				default: return base.GetFloatByIndex(index);
			}
		}

		/// <summary>Sets this instance's field value by name index number as float type.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to use when setting a value.</param>
		/// <param name="value">The value to set the field to.</param>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.InvalidCast();
				default: base.SetFloatByIndex(index, value); break;
			}
		}

		/// <summary>Gets this instance's double value by field name index number.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to get the value for.</param>
		/// <returns>the field value of the specified index</returns>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.NoSuchValue();
				default: return base.GetDoubleByIndex(index);
			}
		}

		/// <summary>Sets this instance's field value by name index number as double type.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to use when setting a value.</param>
		/// <param name="value">The value to set the field to.</param>
		/// <exception cref="NVNamedValues.InvalidCast.InvalidCast"/>
		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.InvalidCast();
				default: base.SetDoubleByIndex(index, value); break;
			}
		}

		/// <summary>Sets the ApiEnum value.</summary>
		/// <param name="index">The name index of the NamedValuePairTypeInfo's list of fields to use when setting a value.</param>
		/// <param name="value">The value to set the field to.</param>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch (index)
			{
				case 3: throw NVNamedValues.InvalidCast();
				default: base.SetApiEnumByIndex(index, value); break;
			}
		}

		/// <summary>Clone this instance.</summary>
		/// <returns>a clone of this instance</returns>
		public override object Clone()
		{
			// The base clone copies the inherited shape fields and gives the instance its concrete
			// type. Only the field added here is replaced afterwards.
			NVArbitraryFence clone = (NVArbitraryFence)base.Clone();
			// The border list is copied rather than shared, so editing the clone's points leaves
			// the original fence unchanged. A null border stays null instead of being passed to
			// the copy routine.
			clone._FenceBorder = (IList<NVDouble2D>)(_FenceBorder != null ? ObjectUtilities.Clone(_FenceBorder) : null);
			return clone;
		}

		/// <summary>Serializes the fields.</summary>
		/// <param name="info">The SerializationInfo to add the values to.</param>
		/// <param name="context">The StreamingContext describing the source of the serialized data.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Base fields are written first and read back first in DeserializeFields, so both
			// methods keep the same base-then-own order.
			base.SerializeFields(info, context);
			// The key "FenceBorder" must match the name read in DeserializeFields. Renaming it on
			// one side only breaks reading of existing serialized data.
			info.AddValue("FenceBorder", _FenceBorder);
		}

		/// <summary>Deserializes the fields.</summary>
		/// <param name="info">The SerializationInfo to get the values from.</param>
		/// <param name="context">The StreamingContext describing the source of the serialized data.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			// The cast accepts null, so a fence stored with no border comes back with a null
			// border. GetValue throws a SerializationException if the stream has no "FenceBorder"
			// entry, so data written without this key cannot be read here.
			_FenceBorder = (IList<NVDouble2D>)info.GetValue("FenceBorder",  typeof(IList<NVDouble2D>));
		}
	}
}
