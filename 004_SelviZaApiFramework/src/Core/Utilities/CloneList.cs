using System;
using System.Collections.Generic;

namespace SelviZa.ApiFramework.Core.Utilities
{
	/// <summary>
	/// CloneList is a List of ValueTypes that implements ICloneable via deep-copying
	/// </summary>
	/// <typeparam name="T">cloneable type for List</typeparam>
	[Serializable]
	internal class CloneList<T> : ApiFrameworkList<T> where T : ICloneable
	{
		#region Construction

		/// <summary>
		/// Default constructor
		/// </summary>
		public CloneList() : base() { }

		/// <summary>
		/// Constructor specify NamedValues TypeInfo that this will represent
		/// </summary>
		/// <param name="type"></param>
		public CloneList(TypeInfo type) : base(type) { }

		/// <summary>
		/// Constructor initializes list and makes shallow-copy of provided list
		/// </summary>
		/// <param name="collection">collection - item copy is a shallow-copy</param>
		public CloneList(IEnumerable<T> collection) : base(collection) { }

		/// <summary>
		/// Constructor initializes list and makes shallow-copy of provided list
		/// </summary>
		/// <param name="collection">collection - item copy is a shallow-copy</param>
		/// <param name="type">specific NamedValues TypeInfo that this list is associated with</param>
		public CloneList(IEnumerable<T> collection, TypeInfo type) : base(collection, type) { }

		/// <summary>
		/// Constructor initializes list with specified initial capacity
		/// </summary>
		/// <param name="capacity"></param>
		public CloneList(int capacity) : base(capacity) { }

		/// <summary>
		/// Constructor initializes list with specified initial capacity
		/// </summary>
		/// <param name="capacity">capacity</param>
		/// <param name="type">specific NamedValues TypeInfo that this list is associated with</param>
		public CloneList(int capacity, TypeInfo type) : base(capacity, type) { }

		#endregion

		#region Base-Class Overrides

		/// <summary>
		/// Deep-copy clone a list of value types
		/// </summary>
		/// <returns>deep-copy of list</returns>
		public override object Clone()
		{
			//
			// deep-copy the list
			//
			CloneList<T> temp = new CloneList<T>(Count);
			// Each item is cloned through ICloneable, so the copy shares no items with the source
			// list. Null items stay null.
			foreach (T value in this)
				temp.Add((T)(value != null ? value.Clone() : null));

			//
			// done
			//
			return (temp);
		}
		#endregion
	}
}
