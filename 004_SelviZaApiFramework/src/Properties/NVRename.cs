using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Properties
{
	/// <summary>
	/// Implements the named values of class <c>Rename</c>.
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Rename", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	public class NVRename : NVElementaryNamedValues
	{
		/// <summary>
		/// The default type information of this instance.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRename));

		/// <summary>
		/// Maps field names to indexes for faster access.
		/// </summary>
		private static readonly Hashtable _Indexes = new Hashtable();

		#region Attributes

		/// <summary>
		/// Field index 0 in the type information. It holds the default for Identifier until it is
		/// set through the property, by index or by deserialization.
		/// </summary>
		private Identifier _OriginalName;
		/// <summary>
		/// Field index 1 in the type information, with the same default rule as _OriginalName.
		/// </summary>
		private Identifier _ChangedName;

		/// <summary>
		/// Static constructor.
		/// </summary>
		static NVRename()
		{
			// Static field initializers run before this body in textual order, so _DefaultTypeInfo
			// and _Indexes already exist here. Each field name maps to its position in the type
			// information. These positions must match the Field attribute indexes and the case
			// labels of the index switches below: OriginalName is 0 and ChangedName is 1.
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
			{
				// The Hashtable indexer replaces an existing entry instead of throwing, so a
				// repeated field name keeps only the last index.
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		/// <summary>
		/// Provides access to the index/name map.
		/// </summary>
		protected override Hashtable Indexes
		{
			get
			{
				// One map is shared by every instance and is filled once per type, not per object.
				return _Indexes;
			}
		}

		#endregion //Attributes

		#region Construction

		/// <summary>
		/// Constructs a <c>NVRename</c> instance.
		/// </summary>
		public NVRename() :
				this((TypeInfo)_DefaultTypeInfo.Clone(), false)
		{
		}

		/// <summary>
		/// Constructs a <c>NVRename</c> instance.
		/// </summary>
		/// <param name="typeInfo">Expected type information about this instance.</param>
		public NVRename(TypeInfo typeInfo) :
				this(typeInfo, false)
		{
		}

		/// <summary>
		/// Constructs a <c>NVRename</c> instance.
		/// </summary>
		/// <param name="typeInfo">Expected type information about this instance.</param>
		/// <param name="fromSubclass"><c>true</c> if the constructor is called from a subclass; otherwise <c>false</c>.</param>
		protected NVRename(TypeInfo typeInfo, bool fromSubclass) :
					  base(typeInfo, true)
		{
		}

		#endregion //Construction

		#region Access

		/// <summary>
		/// Access to attribute <c>OriginalName</c>.
		/// </summary>
		[Field("OriginalName", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", false)]
		public Identifier OriginalName
		{
			get
			{
				return _OriginalName;
			}
			set
			{
				// The value is stored as given, with no check against ChangedName or the type
				// information.
				_OriginalName = value;
			}
		}

		/// <summary>
		/// Access to attribute <c>ChangedName</c>.
		/// </summary>
		[Field("ChangedName", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", false)]
		public Identifier ChangedName
		{
			get
			{
				return _ChangedName;
			}
			set
			{
				// The value is stored as given. Nothing requires it to differ from OriginalName.
				_ChangedName = value;
			}
		}

		/// <summary>
		/// Provides access to the named values by index.
		/// </summary>
		/// <param name="index">Index of the attribute [0..2[.</param>
		/// <returns>The value of the attribute at the specified index.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is not accessible.</exception>
		public override object GetValueByIndex(int index)
		{
			// Only indexes 0 and 1 belong to this class. Adding a field means adding a case here,
			// in SetValueByIndex and in every typed accessor, with the same index as its Field
			// attribute.
			switch (index)
			{
				case 0:
				{
					return this.OriginalName;
				}
				case 1:
				{
					return this.ChangedName;
				}
				default:
					// What happens to any index other than 0 or 1, including negative ones, is
					// left to the base class.
					return base.GetValueByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of the named value with the specified index.
		/// </summary>
		/// <param name="index">Index of the attribute to set [0..2[.</param>
		/// <param name="value">The value to set.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is readonly.</exception>
		/// <exception cref="System.InvalidCastException">if the <paramref name="value"/> cannot be converted into the attribute with <paramref name="index"/>.</exception>
		public override void SetValueByIndex(int index, object value)
		{
			// The case numbers must stay in step with GetValueByIndex so that a value written at
			// an index reads back from the same index.
			switch (index)
			{
				case 0:
				{
					// The cast accepts only an Identifier for index 0. A value of another type
					// throws InvalidCastException before the field is touched, so the old value
					// stays.
					this.OriginalName = (Identifier)value;
					break;
				}
				case 1:
				{
					// The same cast rule as index 0 applies to ChangedName at index 1.
					this.ChangedName = (Identifier)value;
					break;
				}
				default:
					// Indexes outside 0 and 1 go to the base, which decides whether they are valid
					// or read-only.
					base.SetValueByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// Provides access to a boolean attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute [0..2[.</param>
		/// <returns>The value of the attribute at the specified index.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is not accessible.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>boolean</c>.</exception>
		/// <exception cref="System.OverflowException">if the attribute value is out of the target range.</exception>
		public override bool GetBooleanByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					// An Identifier field has no boolean form, so reading index 0 or 1 as a
					// boolean always throws the NoSuchValue exception. Only other indexes reach
					// the base.
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
					// Indexes other than 0 and 1 are left to the base class, which decides whether
					// a boolean is valid there.
					return base.GetBooleanByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of a boolean attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute to set [0..2[.</param>
		/// <param name="value">The value to set.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is readonly.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>boolean</c>.</exception>
		/// <exception cref="System.OverflowException">if <paramref name="value"/> is out of the target range.</exception>
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch (index)
			{
				case 0:
				{
					// Writing a boolean into index 0 or 1 always throws the InvalidCast exception.
					// The typed getters throw NoSuchValue instead, so callers see different
					// exceptions for reads and writes.
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					throw NVNamedValues.InvalidCast();
				}
				default:
					base.SetBooleanByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// Provides access to a char attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute [0..2[.</param>
		/// <returns>The value of the attribute at the specified index.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is not accessible.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>char</c>.</exception>
		/// <exception cref="System.OverflowException">if the attribute value is out of the target range.</exception>
		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					// Reading either Identifier field as a char always throws NoSuchValue.
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
					return base.GetCharByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of a char attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute to set [0..2[.</param>
		/// <param name="value">The value to set.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is readonly.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>char</c>.</exception>
		/// <exception cref="System.OverflowException">if <paramref name="value"/> is out of the target range.</exception>
		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
				case 0:
				{
					// Writing a char into either Identifier field always throws InvalidCast and
					// leaves the field unchanged.
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					throw NVNamedValues.InvalidCast();
				}
				default:
					base.SetCharByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// Provides access to a byte attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute [0..2[.</param>
		/// <returns>The value of the attribute at the specified index.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is not accessible.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>byte</c>.</exception>
		/// <exception cref="System.OverflowException">if the attribute value is out of the target range.</exception>
		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					// Reading either Identifier field as a byte always throws NoSuchValue.
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
					return base.GetByteByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of a byte attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute to set [0..2[.</param>
		/// <param name="value">The value to set.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is readonly.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>byte</c>.</exception>
		/// <exception cref="System.OverflowException">if <paramref name="value"/> is out of the target range.</exception>
		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
				case 0:
				{
					// Writing a byte into either Identifier field always throws InvalidCast.
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					throw NVNamedValues.InvalidCast();
				}
				default:
					base.SetByteByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// Provides access to a short attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute [0..2[.</param>
		/// <returns>The value of the attribute at the specified index.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is not accessible.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>short</c>.</exception>
		/// <exception cref="System.OverflowException">if the attribute value is out of the target range.</exception>
		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					// Reading either Identifier field as a short always throws NoSuchValue.
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
					return base.GetShortByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of a short attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute to set [0..2[.</param>
		/// <param name="value">The value to set.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is readonly.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>short</c>.</exception>
		/// <exception cref="System.OverflowException">if <paramref name="value"/> is out of the target range.</exception>
		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
				case 0:
				{
					// Writing a short into either Identifier field always throws InvalidCast.
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					throw NVNamedValues.InvalidCast();
				}
				default:
					base.SetShortByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// Provides access to a int attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute [0..2[.</param>
		/// <returns>The value of the attribute at the specified index.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is not accessible.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>int</c>.</exception>
		/// <exception cref="System.OverflowException">if the attribute value is out of the target range.</exception>
		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					// Reading either Identifier field as an int always throws NoSuchValue.
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
					return base.GetIntByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of a int attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute to set [0..2[.</param>
		/// <param name="value">The value to set.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is readonly.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>int</c>.</exception>
		/// <exception cref="System.OverflowException">if <paramref name="value"/> is out of the target range.</exception>
		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
				case 0:
				{
					// Writing an int into either Identifier field always throws InvalidCast.
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					throw NVNamedValues.InvalidCast();
				}
				default:
					base.SetIntByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// Provides access to a long attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute [0..2[.</param>
		/// <returns>The value of the attribute at the specified index.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is not accessible.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>long</c>.</exception>
		/// <exception cref="System.OverflowException">if the attribute value is out of the target range.</exception>
		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					// Reading either Identifier field as a long always throws NoSuchValue.
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
					return base.GetLongByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of a long attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute to set [0..2[.</param>
		/// <param name="value">The value to set.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is readonly.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>long</c>.</exception>
		/// <exception cref="System.OverflowException">if <paramref name="value"/> is out of the target range.</exception>
		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
				case 0:
				{
					// Writing a long into either Identifier field always throws InvalidCast.
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					throw NVNamedValues.InvalidCast();
				}
				default:
					base.SetLongByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// Provides access to a float attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute [0..2[.</param>
		/// <returns>The value of the attribute at the specified index.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is not accessible.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>float</c>.</exception>
		/// <exception cref="System.OverflowException">if the attribute value is out of the target range.</exception>
		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					// Reading either Identifier field as a float always throws NoSuchValue.
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
					return base.GetFloatByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of a float attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute to set [0..2[.</param>
		/// <param name="value">The value to set.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is readonly.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>float</c>.</exception>
		/// <exception cref="System.OverflowException">if <paramref name="value"/> is out of the target range.</exception>
		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
				case 0:
				{
					// Writing a float into either Identifier field always throws InvalidCast.
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					throw NVNamedValues.InvalidCast();
				}
				default:
					base.SetFloatByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// Provides access to a double attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute [0..2[.</param>
		/// <returns>The value of the attribute at the specified index.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is not accessible.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>double</c>.</exception>
		/// <exception cref="System.OverflowException">if the attribute value is out of the target range.</exception>
		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					// Reading either Identifier field as a double always throws NoSuchValue.
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
					return base.GetDoubleByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of a double attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute to set [0..2[.</param>
		/// <param name="value">The value to set.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is readonly.</exception>
		/// <exception cref="System.InvalidCastException">if no implicit conversion exists from the type of the attribute with <paramref name="index"/> to <c>double</c>.</exception>
		/// <exception cref="System.OverflowException">if <paramref name="value"/> is out of the target range.</exception>
		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
				case 0:
				{
					// Writing a double into either Identifier field always throws InvalidCast.
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					throw NVNamedValues.InvalidCast();
				}
				default:
					base.SetDoubleByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// Sets the value of a ApiEnum attribute by index.
		/// </summary>
		/// <param name="index">Index of the attribute to set [0..2[.</param>
		/// <param name="value">The value to set.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">if <paramref name="index"/> is out of range.</exception>
		/// <exception cref="SelviZa.ApiFramework.Core.NamedValueAccessException">if the attribute at <paramref name="index"/> is readonly.</exception>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch (index)
			{
				case 0:
				{
					// An ApiEnum cannot be stored in an Identifier field, so both indexes reject
					// it with InvalidCast.
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					throw NVNamedValues.InvalidCast();
				}
				default:
					base.SetApiEnumByIndex(index, value);
					break;
			}
		}

		#endregion //Access

		#region Miscellaneous

		/// <summary>
		/// Creates a new object that is a deep copy of this instance.
		/// </summary>
		/// <returns>A new object that is a deep copy of this instance.</returns>
		public override object Clone()
		{
			// This override copies nothing of its own. Whether OriginalName and ChangedName end up
			// shared with or separate from the source depends only on base.Clone.
			NVRename that = (NVRename)base.Clone();
			return that;
		}

		#endregion //Miscellaneous

		#region ISerializable Members

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the current instance.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination (see StreamingContext) for this serialization.</param>
		/// <exception cref="System.Security.SecurityException">if the caller does not have serialization formatter permission.</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// The base fields are written first, then the two Identifier fields under their field
			// names. These keys must match the ones read in DeserializeFields.
			// SerializationInfo.AddValue throws if the base has already added a value under either
			// name.
			base.SerializeFields(info, context);
			info.AddValue("OriginalName", _OriginalName);
			info.AddValue("ChangedName", _ChangedName);
		}

		/// <summary>
		/// Populates the current instance with the data stored in the specified SerializationInfo.
		/// </summary>
		/// <param name="info">SerializationInfo that is populated with data.</param>
		/// <param name="context">The destination (see StreamingContext) for this serialization.</param>
		/// <exception cref="System.Security.SecurityException">if the caller does not have serialization formatter permission.</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// The base fields are restored before the two Identifier fields, in the same order
			// SerializeFields writes them.
			base.DeserializeFields(info, context);
			// Values are looked up by name, not by position. GetValue throws a
			// SerializationException when a key is absent, so data written without these two
			// entries cannot be read back.
			_OriginalName = (Identifier)info.GetValue("OriginalName", typeof(Identifier));
			_ChangedName = (Identifier)info.GetValue("ChangedName", typeof(Identifier));
		}

		#endregion // ISerializable Members
	}
}
