using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SelviZa.ApiFramework.Core.Utilities
{
	/// <summary>
	/// A list that knows its value type collection type and serializes through
	/// <see cref="ValueTypeCollectionSerializer"/>. Subclasses decide how the members are copied
	/// when the list is cloned.
	/// </summary>
	[Serializable]
	internal abstract class ApiFrameworkList<T> : List<T>, ICloneable, ISerializable
	{
		/// <summary>
		/// Null until first asked for when the list was built without a type; then the type of
		/// IList&lt;T&gt;.
		/// </summary>
		private TypeInfo mCollectionType;

		#region Construction

		protected ApiFrameworkList() : base() { }

		protected ApiFrameworkList(TypeInfo type) : base()
		{
			mCollectionType = type;
		}

		protected ApiFrameworkList(IEnumerable<T> collection) : base(collection) { }

		protected ApiFrameworkList(IEnumerable<T> collection, TypeInfo type) : base(collection)
		{
			mCollectionType = type;
		}

		protected ApiFrameworkList(int capacity) : base(capacity) { }

		protected ApiFrameworkList(int capacity, TypeInfo type) : base(capacity)
		{
			mCollectionType = type;
		}

		#endregion

		/// <summary>
		/// The value type collection type of the list.
		/// </summary>
		public TypeInfo CollectionType
		{
			get
			{
				if (mCollectionType == null)
					mCollectionType = TypeInfoFactory.GetTypeInfo(typeof(IList<T>));
				return mCollectionType;
			}
		}

		/// <summary>
		/// A copy of the list of the same collection type.
		/// </summary>
		public abstract object Clone();

		/// <summary>
		/// Stores the list as a <see cref="ValueTypeCollectionSerializer"/>, which rebuilds it on
		/// deserialization.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ValueTypeCollectionSerializer serializer = new ValueTypeCollectionSerializer(this, Count, CollectionType);
			info.SetType(typeof(ValueTypeCollectionSerializer));
			serializer.GetObjectData(info, context);
		}
	}

	/// <summary>
	/// A list whose members are shared, not copied, by <see cref="Clone"/> (remotable and value
	/// type interfaces, objects).
	/// </summary>
	[Serializable]
	internal class ObjectList<T> : ApiFrameworkList<T>
	{
		public ObjectList(TypeInfo type) : base(type) { }

		public ObjectList(IEnumerable<T> collection, TypeInfo type) : base(collection, type) { }

		public ObjectList(int capacity, TypeInfo type) : base(capacity, type) { }

		public override object Clone()
		{
			return new ObjectList<T>(this, CollectionType);
		}
	}

	/// <summary>
	/// A list whose members are values that are copied by assignment (primitives, strings,
	/// identifiers, timestamps).
	/// </summary>
	[Serializable]
	internal class CopyList<T> : ApiFrameworkList<T>
	{
		public CopyList(TypeInfo type) : base(type) { }

		public CopyList(IEnumerable<T> collection, TypeInfo type) : base(collection, type) { }

		public CopyList(int capacity, TypeInfo type) : base(capacity, type) { }

		public override object Clone()
		{
			return new CopyList<T>(this, CollectionType);
		}
	}
}
