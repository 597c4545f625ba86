/*
 * Holds one triangle as a list of three int corner values, exposed as the Vertexes property and at
 * position 0 of the index-based accessors of NVPrimitiveNamedValues. Negative positions belong to
 * the base record and are passed on. Position 0 works only with the object accessors, and every
 * scalar accessor there throws. Besides Clone and the SerializationInfo pair, the list is written
 * and read through the primitive serializer as a whole, by single index, or by an index range
 * split between the base and this class.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine.Mesh;

[Obfuscation(Exclude = true, ApplyToMembers = true)]
[TypeInfo("SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.Mesh.TriangleIndexes", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
[Serializable]
public class NVTriangleIndexes : NVPrimitiveNamedValues
{
	/// <summary>
	/// Read by the static constructor and cloned for each parameterless instance.
	/// </summary>
	private static readonly TypeInfo _DefaultTypeInfo;

	private static readonly Hashtable _Indexes;

	private IList<int> _Vertexes;

	protected override Hashtable Indexes => _Indexes;

	/// <summary>
	/// PrimitiveLength = 3 fixes the corner count, and the protected constructor builds a list of
	/// that length.
	/// </summary>
	[Field("Vertexes", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< :int >", false, PrimitiveLength = 3)]
	public IList<int> Vertexes
	{
		get
		{
			return _Vertexes;
		}
		set
		{
			_Vertexes = value;
		}
	}

	/// <summary>
	/// With one field, the map holds a single entry: Vertexes maps to 0.
	/// </summary>
	static NVTriangleIndexes()
	{
		_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVTriangleIndexes));
		_Indexes = new Hashtable();
		for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
		{
			_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
		}
	}

	public NVTriangleIndexes()
		: this((TypeInfo)_DefaultTypeInfo.Clone(), fromSubclass: false)
	{
	}

	public NVTriangleIndexes(TypeInfo typeInfo)
		: this(typeInfo, fromSubclass: false)
	{
	}

	/// <summary>
	/// The corner list starts as three zeros, so a new record can be read in place.
	/// </summary>
	protected NVTriangleIndexes(TypeInfo typeInfo, bool fromSubclass)
		: base(typeInfo, fromSubclass: true)
	{
		// The element type is taken from the TypeInfo's first field, so a caller-supplied TypeInfo
		// decides what CreateDefaultPrimitiveList builds.
		_Vertexes = (IList<int>)ValueTypeCollectionBuilder.CreateDefaultPrimitiveList(typeInfo.Fields[0].Type, 3);
	}

	/// <summary>
	/// Only position 0 belongs to this class, and every other index, negative included, goes to the
	/// base.
	/// </summary>
	public override object GetValueByIndex(int index)
	{
		if (index == 0)
		{
			return Vertexes;
		}
		return base.GetValueByIndex(index);
	}

	/// <summary>
	/// Replaces the list reference itself, so a list of any length, or null, can be stored here.
	/// Casting a value that is not an IList&lt;int&gt; throws.
	/// </summary>
	public override void SetValueByIndex(int index, object value)
	{
		if (index == 0)
		{
			Vertexes = (IList<int>)value;
		}
		else
		{
			base.SetValueByIndex(index, value);
		}
	}

	/// <summary>
	/// Each typed accessor from here on treats position 0 as a list with no scalar form: getters
	/// throw the NoSuchValue exception, setters the InvalidCast exception, and other indexes are
	/// delegated.
	/// </summary>
	public override bool GetBooleanByIndex(int index)
	{
		if (index == 0)
		{
			throw NoSuchValue();
		}
		return base.GetBooleanByIndex(index);
	}

	public override void SetBooleanByIndex(int index, bool value)
	{
		if (index == 0)
		{
			throw InvalidCast();
		}
		base.SetBooleanByIndex(index, value);
	}

	public override char GetCharByIndex(int index)
	{
		if (index == 0)
		{
			throw NoSuchValue();
		}
		return base.GetCharByIndex(index);
	}

	public override void SetCharByIndex(int index, char value)
	{
		if (index == 0)
		{
			throw InvalidCast();
		}
		base.SetCharByIndex(index, value);
	}

	public override byte GetByteByIndex(int index)
	{
		if (index == 0)
		{
			throw NoSuchValue();
		}
		return base.GetByteByIndex(index);
	}

	public override void SetByteByIndex(int index, byte value)
	{
		if (index == 0)
		{
			throw InvalidCast();
		}
		base.SetByteByIndex(index, value);
	}

	public override short GetShortByIndex(int index)
	{
		if (index == 0)
		{
			throw NoSuchValue();
		}
		return base.GetShortByIndex(index);
	}

	public override void SetShortByIndex(int index, short value)
	{
		if (index == 0)
		{
			throw InvalidCast();
		}
		base.SetShortByIndex(index, value);
	}

	public override int GetIntByIndex(int index)
	{
		if (index == 0)
		{
			throw NoSuchValue();
		}
		return base.GetIntByIndex(index);
	}

	public override void SetIntByIndex(int index, int value)
	{
		if (index == 0)
		{
			throw InvalidCast();
		}
		base.SetIntByIndex(index, value);
	}

	public override long GetLongByIndex(int index)
	{
		if (index == 0)
		{
			throw NoSuchValue();
		}
		return base.GetLongByIndex(index);
	}

	public override void SetLongByIndex(int index, long value)
	{
		if (index == 0)
		{
			throw InvalidCast();
		}
		base.SetLongByIndex(index, value);
	}

	public override float GetFloatByIndex(int index)
	{
		if (index == 0)
		{
			throw NoSuchValue();
		}
		return base.GetFloatByIndex(index);
	}

	public override void SetFloatByIndex(int index, float value)
	{
		if (index == 0)
		{
			throw InvalidCast();
		}
		base.SetFloatByIndex(index, value);
	}

	public override double GetDoubleByIndex(int index)
	{
		if (index == 0)
		{
			throw NoSuchValue();
		}
		return base.GetDoubleByIndex(index);
	}

	public override void SetDoubleByIndex(int index, double value)
	{
		if (index == 0)
		{
			throw InvalidCast();
		}
		base.SetDoubleByIndex(index, value);
	}

	protected override void SetApiEnumByIndex(int index, ApiEnum value)
	{
		if (index == 0)
		{
			throw InvalidCast();
		}
		base.SetApiEnumByIndex(index, value);
	}

	/// <summary>
	/// The base clone is taken first, then the list is replaced with ObjectUtilities.Clone's result
	/// so the copy does not hold the same list reference; a null list stays null.
	/// </summary>
	public override object Clone()
	{
		NVTriangleIndexes nVTriangleIndexes = (NVTriangleIndexes)base.Clone();
		nVTriangleIndexes._Vertexes = ((_Vertexes != null) ? ((IList<int>)ObjectUtilities.Clone(_Vertexes)) : null);
		return nVTriangleIndexes;
	}

	/// <summary>
	/// Uses the same "Vertexes" key that DeserializeFields reads back.
	/// </summary>
	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	public override void SerializeFields(SerializationInfo info, StreamingContext context)
	{
		base.SerializeFields(info, context);
		info.AddValue("Vertexes", _Vertexes);
	}

	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	public override void DeserializeFields(SerializationInfo info, StreamingContext context)
	{
		base.DeserializeFields(info, context);
		_Vertexes = (IList<int>)info.GetValue("Vertexes", typeof(IList<int>));
	}

	/// <summary>
	/// The base fields are written before the list, and Deserialize reads them in that same order;
	/// swapping either side would misalign the stream.
	/// </summary>
	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	public override void Serialize(PrimitiveNamedValuesSerializer serializer)
	{
		base.Serialize(serializer);
		serializer.Write(_Vertexes);
	}

	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
	{
		base.Deserialize(deserializer);
		// The read goes into the list already held in _Vertexes instead of assigning a new one, so
		// the field must hold a list before this runs. The protected constructor ensures that for
		// new records.
		deserializer.Read(_Vertexes);
	}

	/// <summary>
	/// Negative indexes address base fields, 0 addresses the list, and anything higher throws the
	/// exception returned by IndexOutOfBounds.
	/// </summary>
	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
	{
		if (index < 0)
		{
			base.SerializeByIndex(serializer, index);
		}
		else if (index == 0)
		{
			serializer.Write(_Vertexes);
		}
		else
		{
			throw IndexOutOfBounds(index);
		}
	}

	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
	{
		if (index < 0)
		{
			base.DeserializeByIndex(deserializer, index);
		}
		else if (index == 0)
		{
			deserializer.Read(_Vertexes);
		}
		else
		{
			throw IndexOutOfBounds(index);
		}
	}

	/// <summary>
	/// Splits a range between the base, which owns negative positions, and this class, which owns
	/// position 0.
	/// </summary>
	protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
	{
		if (start < 0)
		{
			// Caps the base's share at -1. Example: start -2 and end 0 give the base -2 to -1,
			// then start becomes 0 and the list is written. With start -2 and end -1 the base gets
			// the whole range and nothing more is written.
			int end2 = ((end < 0) ? end : (-1));
			base.InnerSerializeByIndexRange(serializer, start, end2);
			start = 0;
		}
		// After the base step start is at least 0, so this writes the list only when the range
		// reaches position 0.
		if (end >= start)
		{
			serializer.Write(_Vertexes);
		}
	}

	/// <summary>
	/// Follows the same split as InnerSerializeByIndexRange so a range is read back in the order it
	/// was written.
	/// </summary>
	protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
	{
		if (start < 0)
		{
			// Same cap as when writing: the base reads only up to -1, and the list is read
			// afterwards only if end is 0 or more.
			int end2 = ((end < 0) ? end : (-1));
			base.InnerDeserializeByIndexRange(deserializer, start, end2);
			start = 0;
		}
		if (end >= start)
		{
			deserializer.Read(_Vertexes);
		}
	}
}
