using System;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Describes one field of a compound data type: its name, its type and whether it may hold the
	/// nil value. A field may also name the transform type that says how its values change when the
	/// data they describe is transformed.
	/// </summary>
	/// <remarks>
	/// Field descriptions are compared by name, type and nullability; the transform type is not
	/// compared.
	/// </remarks>
	[Serializable]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.FieldDescription", TypeCategory.FieldDescription, null)]
	public sealed class FieldDescription : ICloneable, IEquatable<FieldDescription>
	{
		private Identifier mName;
		private TypeInfo mType;
		private bool mIsNullable;
		private Identifier mTransformType;

		/// <summary>
		/// Constructs a field description.
		/// </summary>
		/// <param name="name">The field name.</param>
		/// <param name="type">The field type.</param>
		/// <param name="isNullable">Whether the field may hold the nil value.</param>
		/// <param name="transformType">The transform type of the field, or null.</param>
		public FieldDescription(Identifier name, TypeInfo type, bool isNullable, Identifier transformType)
		{
			if (name == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("name");
			if (type == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("type");
			mName = name;
			mType = type;
			mIsNullable = isNullable;
			mTransformType = transformType;
		}

		/// <summary>
		/// Constructs a field description without a transform type.
		/// </summary>
		public FieldDescription(Identifier name, TypeInfo type, bool isNullable)
			: this(name, type, isNullable, null)
		{
		}

		/// <summary>
		/// Constructs a field description that is nullable as its type is.
		/// </summary>
		public FieldDescription(Identifier name, TypeInfo type)
			: this(name, type, type != null && type.IsNullable, null)
		{
		}

		/// <summary>The field name.</summary>
		public Identifier Name
		{
			get { return mName; }
		}

		/// <summary>The field type.</summary>
		public TypeInfo Type
		{
			get { return mType; }
		}

		/// <summary>Whether the field may hold the nil value.</summary>
		public bool IsNullable
		{
			get { return mIsNullable; }
		}

		/// <summary>
		/// A copy of this description under another name.
		/// </summary>
		public FieldDescription RenameClone(Identifier name)
		{
			if (name == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("name");
			FieldDescription copy = (FieldDescription)Clone();
			copy.mName = name;
			return copy;
		}

		public object Clone()
		{
			return Clone(null);
		}

		/// <summary>
		/// Copies the description with a copy of its type; types already copied by the visitor are
		/// reused.
		/// </summary>
		internal object Clone(CopyVisitor cloned)
		{
			FieldDescription copy = (FieldDescription)MemberwiseClone();
			copy.mType = (TypeInfo)mType.Clone(cloned);
			return copy;
		}

		public override bool Equals(object other)
		{
			return Equals(other, null);
		}

		public bool Equals(FieldDescription other)
		{
			return Equals(other, null);
		}

		internal bool Equals(object other, ComparisonVisitor compared)
		{
			FieldDescription field = other as FieldDescription;
			if (field == null)
				return false;
			if (object.ReferenceEquals(this, field))
				return true;
			return mIsNullable == field.mIsNullable
				&& mName.Equals(field.mName)
				&& mType.Equals(field.mType, compared);
		}

		public override int GetHashCode()
		{
			// Only the type name is hashed, so hashing a recursive type does not recurse.
			return mName.GetHashCode() + mType.TypeName.GetHashCode() + (mIsNullable ? 1 : 0);
		}
	}
}
