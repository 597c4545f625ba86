using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;

/*
*  NVCompoundFilter.cs
*/
namespace SelviZa.ApiFramework.Properties.Queries
{
using System.Runtime.Serialization;
using System.Security.Permissions;
	#region TypeInfoAttribute
	[global::SelviZa.ApiFramework.Core.TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.CompoundFilter", global::SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.MultipartFilterEx")]
	#endregion

	/// <summary>
	/// A filter that combines other filters: a record passes an intersection when it passes every
	/// filter, and a union when it passes any filter.
	/// </summary>
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	[Serializable]
	public class NVCompoundFilter:global::SelviZa.ApiFramework.Properties.Queries.NVMultipartFilter
	{
		/// <summary>
		/// Each instance gets a clone of the shared default type info, not the static instance
		/// itself.
		/// </summary>
		public NVCompoundFilter():this((global::SelviZa.ApiFramework.Core.TypeInfo)_DefaultTypeInfo.Clone(), false)
		{
		}

		public NVCompoundFilter(global::SelviZa.ApiFramework.Core.TypeInfo typeInfo):this(typeInfo,false)
		{
		}

		/// <summary>
		/// The base is always passed true, whatever fromSubclass says.
		/// </summary>
		protected NVCompoundFilter(global::SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass):base(typeInfo,true)
		{
		}

		private bool _IsIntersection;

		private ICollection<NVFilter> _Filters;

		/// <summary>
		/// True for an intersection of the filters, false for their union.
		/// </summary>
		[global::SelviZa.ApiFramework.Core.Field("IsIntersection", 0, ":boolean", false)]
		public bool IsIntersection
		{
			get { return _IsIntersection; }
			set { _IsIntersection = value; }
		}

		/// <summary>
		/// The combined filters.
		/// </summary>
		[global::SelviZa.ApiFramework.Core.Field("Filters", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.Filter >", false)]
		public ICollection<NVFilter> Filters
		{
			get { return _Filters; }
			set { _Filters = value; }
		}

		/// <summary>
		/// Index 0 is IsIntersection and index 1 is Filters, as in the Field attributes. Any other
		/// index goes to the base class.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			switch(index)
			{
				case 0 :
					return IsIntersection;
				case 1 :
					return Filters;
				default :
					return base.GetValueByIndex(index);
			}
		}

		public override void SetValueByIndex(int index, object value)
		{
			switch(index)
			{
				case 0 :
					// The boolean field goes through the primitive path, not a direct cast here.
					SetPrimitiveByIndex(index, value);
					break;
				case 1 :
					// A value that is not a collection of filters throws InvalidCastException.
					Filters = (ICollection<NVFilter>)value;
					break;
				default :
					base.SetValueByIndex(index, value);
					break;
			}
		}

		public override bool GetBooleanByIndex(int index)
		{
			switch(index)
			{
				case 0 :
					return IsIntersection;
				case 1 :
					// Filters is not a boolean. Reading it as one throws NoSuchValue, and writing
					// a boolean to it throws InvalidCast.
					throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				default :
					return base.GetBooleanByIndex(index);
			}
		}

		public override void SetBooleanByIndex(int index, bool value)
		{
			switch(index)
			{
				case 0 :
					IsIntersection = value;
					break;
				case 1 :
					throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				default :
					base.SetBooleanByIndex(index, value);
					break;
			}
		}

		// Neither field holds a number or a char: the other primitive accessors refuse both.

		public override char GetCharByIndex(int index)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			return base.GetCharByIndex(index);
		}

		public override void SetCharByIndex(int index, char value)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			base.SetCharByIndex(index, value);
		}

		public override byte GetByteByIndex(int index)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			return base.GetByteByIndex(index);
		}

		public override void SetByteByIndex(int index, byte value)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			base.SetByteByIndex(index, value);
		}

		public override short GetShortByIndex(int index)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			return base.GetShortByIndex(index);
		}

		public override void SetShortByIndex(int index, short value)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			base.SetShortByIndex(index, value);
		}

		public override int GetIntByIndex(int index)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			return base.GetIntByIndex(index);
		}

		public override void SetIntByIndex(int index, int value)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			base.SetIntByIndex(index, value);
		}

		public override long GetLongByIndex(int index)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			return base.GetLongByIndex(index);
		}

		public override void SetLongByIndex(int index, long value)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			base.SetLongByIndex(index, value);
		}

		public override float GetFloatByIndex(int index)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			return base.GetFloatByIndex(index);
		}

		public override void SetFloatByIndex(int index, float value)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			base.SetFloatByIndex(index, value);
		}

		public override double GetDoubleByIndex(int index)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			return base.GetDoubleByIndex(index);
		}

		public override void SetDoubleByIndex(int index, double value)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			base.SetDoubleByIndex(index, value);
		}

		/// <summary>
		/// An ApiEnum fits neither field either, so both indexes are refused.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, global::SelviZa.ApiFramework.Core.ApiEnum value)
		{
			if (index == 0 || index == 1) throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			base.SetApiEnumByIndex(index, value);
		}

		#region Indexes

		/// <summary>
		/// Maps each field name to the index that the switch statements above use.
		/// </summary>
		protected override Hashtable Indexes
		{
			get { return _Indexes; }
		}

		private static readonly global::SelviZa.ApiFramework.Core.TypeInfo _DefaultTypeInfo;
		private static readonly Hashtable _Indexes;

		/// <summary>
		/// Each field name maps to its position in Fields, for example "IsIntersection" to 0 and
		/// "Filters" to 1. These positions have to agree with the Field attribute indexes, or name
		/// lookups reach the wrong case.
		/// </summary>
		static NVCompoundFilter()
		{
			_DefaultTypeInfo = global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVCompoundFilter));
			_Indexes = new Hashtable();
			for(int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
			{
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		#endregion

		#region Cloneable Members

		public override object Clone()
		{
			NVCompoundFilter result = (NVCompoundFilter)base.Clone();
			// The copy gets its own collection of cloned filters; a null collection stays null.
			result._Filters = (ICollection<NVFilter>)ObjectUtilities.Clone(this._Filters);
			return result;
		}

		#endregion

		/// <summary>
		/// LinkDemand checks only the immediate caller, which must hold the SerializationFormatter
		/// permission.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Base fields go first, and DeserializeFields reads them in the same order.
			base.SerializeFields(info, context);
			// These keys must match the names that DeserializeFields reads.
			info.AddValue("IsIntersection", _IsIntersection);
			info.AddValue("Filters", _Filters);
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			// GetBoolean and GetValue throw SerializationException when the stream has no entry of
			// that name.
			_IsIntersection = info.GetBoolean("IsIntersection");
			_Filters = (ICollection<NVFilter>)info.GetValue("Filters", typeof(ICollection<NVFilter>));
		}
	}
}
