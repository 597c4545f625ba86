using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Properties
{
	/// <summary>
	/// Describes which field acts identical to another field (e.g. level value acts
	/// identical to level crosshair).
	/// </summary>
	[Serializable]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.FieldActsLike", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class NVFieldActsLike : NVElementaryNamedValues
	{

		//---  construction & destruction ---
		#region construction & destruction

		private static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVFieldActsLike));
		/// <summary>
		/// One table for the whole class. It is filled once from the default type info and shared
		/// by every instance, including instances built with a caller-supplied TypeInfo.
		/// </summary>
		private static readonly Hashtable _Indexes = new Hashtable();

		/// <summary>
		/// Static field initializers run before this body, so _DefaultTypeInfo is already set when
		/// the loop reads it.
		/// </summary>
		static NVFieldActsLike() {
			for (int idx = 0; idx < _DefaultTypeInfo.Fields.Count; ++idx) {
				// The key is the field name and the value is its position in the type info list,
				// e.g. "OriginalField" maps to 0 if it is listed first. If a name appears twice,
				// the later position overwrites the earlier one.
				_Indexes[_DefaultTypeInfo.Fields[idx].Name] = idx;
			}
		}

		/// <summary>
		/// Gets the table mapping field names to their indexes.
		/// </summary>
		protected override Hashtable Indexes {
			get {
				// This returns the shared table itself, so any change made through it is seen by
				// all instances.
				return _Indexes;
			}
		}


		/// <summary>
		/// Initializes a new instance of the NVFieldActsLike class
		/// </summary>
		public NVFieldActsLike() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) { }

		/// <summary>
		/// Initializes a new instance of the NVFieldActsLike class
		/// </summary>
		/// <param name="typeInfo">TypeInfo object which holds special info about the named values</param>
		public NVFieldActsLike(TypeInfo typeInfo) : this(typeInfo, false) { }

		/// <summary>
		/// Initializes a new instance of the NVFieldActsLike class
		/// </summary>
		/// <param name="typeInfo">TypeInfo object which holds special info about the named values</param>
		/// <param name="fromSubclass">Indicator, if constructor is called from a subclass constructor or not.
		/// (If you want to create an instance of a subclass call base(typeInfo, true) and add the subclass
		/// fields manually. Otherwise infinite recursion happens.)</param>
		protected NVFieldActsLike(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true) { }
		#endregion


		//---  public operations ---
		#region public operations

		#region Params OriginalField, SimilarField
		/// <summary>
		/// Reference to field that acts like field SimilarField now
		/// </summary>
		[Field("OriginalField", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.FieldDescription", false)]
		public FieldDescription OriginalField {
			get {
				return _OriginalField;
			}
			set {
				_OriginalField = value;
			}
		}
		/// <summary>
		/// Backs index 0. It must stay in step with the position given in the Field attribute
		/// above.
		/// </summary>
		private FieldDescription _OriginalField;


		/// <summary>
		/// Reference to field that acts like OriginalField now
		/// </summary>
		[Field("SimilarField", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.FieldDescription", false)]
		public FieldDescription SimilarField {
			get {
				return _SimilarField;
			}
			set {
				_SimilarField = value;
			}
		}
		/// <summary>
		/// Backs index 1, matching the position in the Field attribute above.
		/// </summary>
		private FieldDescription _SimilarField;
		#endregion

		#region public access
		/// <summary>
		/// Gets a value by it's parameter index. (Indexable by name, parameter order,
		/// profile order and integer handle)
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <returns>Value for parameter of given index</returns>
		public override object GetValueByIndex(int index) {
			// Indexes 0 and 1 must match the positions in the Field attributes. Any other index is
			// passed to the base class.
			switch (index) {
				case 0 : return _OriginalField;
				case 1 : return _SimilarField;
				default : return base.GetValueByIndex(index);
			}
		}

		/// <summary>
		/// Sets a value by it's parameter index. (Indexable by name, parameter order,
		/// profile order and integer handle)
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <param name="value">Value to be set</param>
		public override void SetValueByIndex(int index, object value) {
			switch (index) {
				// The cast throws InvalidCastException for any value that is not a
				// FieldDescription. Null passes the cast and clears the reference. Assigning
				// through the properties keeps any setter logic in one place.
				case 0 : OriginalField = (FieldDescription)value; break;
				case 1 : SimilarField = (FieldDescription)value; break;
				default : base.SetValueByIndex(index, value); break;
			}
		}

		/// <summary>
		/// Gets a boolean value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <returns>boolean value according to parameter index</returns>
		public override bool GetBooleanByIndex(int index) {
			switch (index) {
				// Both fields hold references, which have no boolean form, so a read is refused by
				// throwing. Only other indexes reach the base class.
				case 0 : throw NoSuchValue();
				case 1 : throw NoSuchValue();
				default : return base.GetBooleanByIndex(index);
			}
		}

		/// <summary>
		/// Sets a boolean value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <param name="value">boolean value to be set</param>
		public override void SetBooleanByIndex(int index, bool value) {
			switch (index) {
				// A primitive written into a reference field is refused with the exception from
				// InvalidCast, not converted.
				case 0 : throw InvalidCast();
				case 1 : throw InvalidCast();
				default : base.SetBooleanByIndex(index, value); break;
			}
		}

		/// <summary>
		/// Gets a char value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <returns>char value according to parameter index</returns>
		public override char GetCharByIndex(int index) {
			switch (index) {
				// Every primitive getter in this class follows the same rule: indexes 0 and 1
				// throw and all others go to the base.
				case 0 : throw NoSuchValue();
				case 1 : throw NoSuchValue();
				default : return base.GetCharByIndex(index);
			}
		}

		/// <summary>
		/// Sets a char value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <param name="value">char value to be set</param>
		public override void SetCharByIndex(int index, char value) {
			switch (index) {
				// Every primitive setter in this class follows the same rule: indexes 0 and 1
				// throw and all others go to the base.
				case 0 : throw InvalidCast();
				case 1 : throw InvalidCast();
				default : base.SetCharByIndex(index, value); break;
			}
		}

		/// <summary>
		/// Gets a byte value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <returns>byte value according to parameter index</returns>
		public override byte GetByteByIndex(int index) {
			switch (index) {
				case 0 : throw NoSuchValue();
				case 1 : throw NoSuchValue();
				default : return base.GetByteByIndex(index);
			}
		}

		/// <summary>
		/// Sets a byte value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <param name="value">byte value to be set</param>
		public override void SetByteByIndex(int index, byte value) {
			switch (index) {
				case 0 : throw InvalidCast();
				case 1 : throw InvalidCast();
				default : base.SetByteByIndex(index, value); break;
			}
		}

		/// <summary>
		/// Gets a short value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <returns>short value according to parameter index</returns>
		public override short GetShortByIndex(int index) {
			switch (index) {
				case 0 : throw NoSuchValue();
				case 1 : throw NoSuchValue();
				default : return base.GetShortByIndex(index);
			}
		}

		/// <summary>
		/// Sets a short value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <param name="value">short value to be set</param>
		public override void SetShortByIndex(int index, short value) {
			switch (index) {
				case 0 : throw InvalidCast();
				case 1 : throw InvalidCast();
				default : base.SetShortByIndex(index, value); break;
			}
		}

		/// <summary>
		/// Gets a int value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <returns>int value according to parameter index</returns>
		public override int GetIntByIndex(int index) {
			switch (index) {
				case 0 : throw NoSuchValue();
				case 1 : throw NoSuchValue();
				default : return base.GetIntByIndex(index);
			}
		}

		/// <summary>
		/// Sets a int value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <param name="value">int value to be set</param>
		public override void SetIntByIndex(int index, int value) {
			switch (index) {
				case 0 : throw InvalidCast();
				case 1 : throw InvalidCast();
				default : base.SetIntByIndex(index, value); break;
			}
		}

		/// <summary>
		/// Gets a long value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <returns>long value according to parameter index</returns>
		public override long GetLongByIndex(int index) {
			switch (index) {
				case 0 : throw NoSuchValue();
				case 1 : throw NoSuchValue();
				default : return base.GetLongByIndex(index);
			}
		}

		/// <summary>
		/// Sets a long value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <param name="value">long value to be set</param>
		public override void SetLongByIndex(int index, long value) {
			switch (index) {
				case 0 : throw InvalidCast();
				case 1 : throw InvalidCast();
				default : base.SetLongByIndex(index, value); break;
			}
		}

		/// <summary>
		/// Gets a float value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <returns>float value according to parameter index</returns>
		public override float GetFloatByIndex(int index) {
			switch (index) {
				case 0 : throw NoSuchValue();
				case 1 : throw NoSuchValue();
				default : return base.GetFloatByIndex(index);
			}
		}

		/// <summary>
		/// Sets a float value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <param name="value">float value to be set</param>
		public override void SetFloatByIndex(int index, float value) {
			switch (index) {
				case 0 : throw InvalidCast();
				case 1 : throw InvalidCast();
				default : base.SetFloatByIndex(index, value); break;
			}
		}

		/// <summary>
		/// Gets a double value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <returns>double value according to parameter index</returns>
		public override double GetDoubleByIndex(int index) {
			switch (index) {
				case 0 : throw NoSuchValue();
				case 1 : throw NoSuchValue();
				default : return base.GetDoubleByIndex(index);
			}
		}

		/// <summary>
		/// Sets a double value according to its parameter index.
		/// Indexable by name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <param name="value">double value to be set</param>
		public override void SetDoubleByIndex(int index, double value) {
			switch (index) {
				case 0 : throw InvalidCast();
				case 1 : throw InvalidCast();
				default : base.SetDoubleByIndex(index, value); break;
			}
		}

		/// <summary>
		/// Sets a symbolic constant according to the index.
		/// Indexing order: name, parameter order, profile order, and
		/// integer handle.
		/// </summary>
		/// <param name="index">Index to access value</param>
		/// <param name="value">symbol value to set</param>
		protected override void SetApiEnumByIndex(int index, ApiEnum value) {
			switch (index) {
				// Symbolic constants are refused for the two reference fields for the same reason
				// as primitives.
				case 0 : throw InvalidCast();
				case 1 : throw InvalidCast();
				default : base.SetApiEnumByIndex(index, value); break;
			}
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public override object Clone() {
			// The cast holds only while base.Clone returns an object of this instance's runtime
			// type. Nothing beyond the base copy is done here for the two references.
			NVFieldActsLike obj = (NVFieldActsLike)(base.Clone());
			return obj;
		}
		#endregion public access

		#endregion



		#region serialization

		/// <summary>
		/// Performs field serialization.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context) {

			// Base entries are written first. The two keys below must differ from every key the
			// base writes, because SerializationInfo.AddValue throws on a duplicate name.
			base.SerializeFields(info, context);
			// These names must match the ones read in DeserializeFields. Renaming one makes data
			// saved under the old name unreadable.
			info.AddValue("OriginalField", _OriginalField);
			info.AddValue("SimilarField", _SimilarField);
		}

		/// <summary>
		///  Performs field deserialization.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context) {

			// Base state is restored before this class's fields, mirroring the order in
			// SerializeFields.
			base.DeserializeFields(info, context);
			// GetValue throws SerializationException when a name is absent, so data written
			// without these entries cannot be read back. A stored null comes back as null.
			_OriginalField = ((FieldDescription)info.GetValue("OriginalField", typeof(FieldDescription)));
			_SimilarField = ((FieldDescription)info.GetValue("SimilarField", typeof(FieldDescription)));
		}
		#endregion
	}
}
