/*
 * Holds a mesh's four constraint collections: break lines, mesh boundaries, hole boundaries and
 * required vertexes. They are reachable both as typed properties and through the index-based
 * accessors inherited from NVElementaryNamedValues. A static constructor maps each field name from
 * the type's TypeInfo to its position, and every index switch uses positions 0 to 3 as numbered in
 * the Field attributes. Each scalar getter or setter rejects those four positions, because all
 * four values are collections, and passes any other index to the base. Clone and the
 * SerializationInfo pair run the base step first and then handle the same four fields under the
 * same names.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.PointCloudEngine;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.TopoExt;

namespace SelviZa.PointCloudEngine.Mesh;

/// <summary>
/// The TypeInfo attribute gives the framework-side type name and category for this record. The
/// Field attributes below number its members 0 to 3, and every index switch in the class depends on
/// that numbering, so renumbering a field means changing each switch with it.
/// </summary>
[TypeInfo("SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.Mesh.MeshConstraints", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
[Obfuscation(Exclude = true, ApplyToMembers = true)]
[Serializable]
public class NVMeshConstraints : NVElementaryNamedValues
{
	/// <summary>
	/// Built once from this type by the static constructor. The parameterless constructor hands
	/// each instance the result of Clone on this object rather than the shared object itself.
	/// </summary>
	private static readonly TypeInfo _DefaultTypeInfo;

	/// <summary>
	/// Maps each field name to its position and is shared by every instance through the Indexes
	/// override, so it is filled only once per type.
	/// </summary>
	private static readonly Hashtable _Indexes;

	/// <summary>
	/// May be null: Clone and both serialization methods carry a null through unchanged.
	/// </summary>
	private ICollection<NVVertexLine> _BreakLines;

	private ICollection<NVVertexLine> _MeshBoundaries;

	private ICollection<NVVertexLine> _HoleBoundaries;

	/// <summary>
	/// Unlike the three line collections, this is typed as a uniform list of primitive records, so
	/// SetValueByIndex and DeserializeFields cast to that interface for position 3.
	/// </summary>
	private IUniformValuesList<NVPrimitiveNamedValuesEx> _RequiredVertexes;

	protected override Hashtable Indexes => _Indexes;

	[Field("BreakLines", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.BoxedTypedNamedValues< SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.TopoExt.VertexLine > >", true)]
	public ICollection<NVVertexLine> BreakLines
	{
		get
		{
			return _BreakLines;
		}
		set
		{
			_BreakLines = value;
		}
	}

	[Field("MeshBoundaries", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.BoxedTypedNamedValues< SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.TopoExt.VertexLine > >", true)]
	public ICollection<NVVertexLine> MeshBoundaries
	{
		get
		{
			return _MeshBoundaries;
		}
		set
		{
			_MeshBoundaries = value;
		}
	}

	[Field("HoleBoundaries", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.BoxedTypedNamedValues< SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.TopoExt.VertexLine > >", true)]
	public ICollection<NVVertexLine> HoleBoundaries
	{
		get
		{
			return _HoleBoundaries;
		}
		set
		{
			_HoleBoundaries = value;
		}
	}

	[Field("RequiredVertexes", 3, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformValuesList< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx >", true)]
	public IUniformValuesList<NVPrimitiveNamedValuesEx> RequiredVertexes
	{
		get
		{
			return _RequiredVertexes;
		}
		set
		{
			_RequiredVertexes = value;
		}
	}

	/// <summary>
	/// If Fields lists the members in attribute order, BreakLines maps to 0 and RequiredVertexes to
	/// 3, which are the positions the switches below assume.
	/// </summary>
	static NVMeshConstraints()
	{
		_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVMeshConstraints));
		_Indexes = new Hashtable();
		for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
		{
			_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
		}
	}

	/// <summary>
	/// Constructor for callers without a TypeInfo of their own.
	/// </summary>
	public NVMeshConstraints()
		: this((TypeInfo)_DefaultTypeInfo.Clone(), fromSubclass: false)
	{
	}

	/// <summary>
	/// The supplied TypeInfo is passed on as it is, without cloning, so the caller and this record
	/// share it.
	/// </summary>
	public NVMeshConstraints(TypeInfo typeInfo)
		: this(typeInfo, fromSubclass: false)
	{
	}

	/// <summary>
	/// The base is always called as from a subclass, like the other generated records.
	/// </summary>
	protected NVMeshConstraints(TypeInfo typeInfo, bool fromSubclass)
		: base(typeInfo, fromSubclass: true)
	{
	}

	/// <summary>
	/// Positions 0 to 3 return the stored collection or null, and any other index, negative
	/// included, is answered by the base class.
	/// </summary>
	public override object GetValueByIndex(int index)
	{
		return index switch
		{
			0 => BreakLines, 
			1 => MeshBoundaries, 
			2 => HoleBoundaries, 
			3 => RequiredVertexes, 
			_ => base.GetValueByIndex(index), 
		};
	}

	/// <summary>
	/// The cast accepts null, but a value of another type throws InvalidCastException before any
	/// field changes.
	/// </summary>
	public override void SetValueByIndex(int index, object value)
	{
		switch (index)
		{
		case 0:
			BreakLines = (ICollection<NVVertexLine>)value;
			break;
		case 1:
			MeshBoundaries = (ICollection<NVVertexLine>)value;
			break;
		case 2:
			HoleBoundaries = (ICollection<NVVertexLine>)value;
			break;
		case 3:
			RequiredVertexes = (IUniformValuesList<NVPrimitiveNamedValuesEx>)value;
			break;
		default:
			base.SetValueByIndex(index, value);
			break;
		}
	}

	/// <summary>
	/// The typed getters from here on share one rule: none of the four collection fields has a
	/// scalar form, so each throws the exception built by NoSuchValue, and any other index goes to
	/// the base.
	/// </summary>
	public override bool GetBooleanByIndex(int index)
	{
		return index switch
		{
			0 => throw NoSuchValue(), 
			1 => throw NoSuchValue(), 
			2 => throw NoSuchValue(), 
			3 => throw NoSuchValue(), 
			_ => base.GetBooleanByIndex(index), 
		};
	}

	/// <summary>
	/// The typed setters share the matching rule: storing a scalar at positions 0 to 3 throws the
	/// exception built by InvalidCast, while other indexes go to the base.
	/// </summary>
	public override void SetBooleanByIndex(int index, bool value)
	{
		switch (index)
		{
		case 0:
			throw InvalidCast();
		case 1:
			throw InvalidCast();
		case 2:
			throw InvalidCast();
		case 3:
			throw InvalidCast();
		default:
			base.SetBooleanByIndex(index, value);
			break;
		}
	}

	public override char GetCharByIndex(int index)
	{
		return index switch
		{
			0 => throw NoSuchValue(), 
			1 => throw NoSuchValue(), 
			2 => throw NoSuchValue(), 
			3 => throw NoSuchValue(), 
			_ => base.GetCharByIndex(index), 
		};
	}

	public override void SetCharByIndex(int index, char value)
	{
		switch (index)
		{
		case 0:
			throw InvalidCast();
		case 1:
			throw InvalidCast();
		case 2:
			throw InvalidCast();
		case 3:
			throw InvalidCast();
		default:
			base.SetCharByIndex(index, value);
			break;
		}
	}

	public override byte GetByteByIndex(int index)
	{
		return index switch
		{
			0 => throw NoSuchValue(), 
			1 => throw NoSuchValue(), 
			2 => throw NoSuchValue(), 
			3 => throw NoSuchValue(), 
			_ => base.GetByteByIndex(index), 
		};
	}

	public override void SetByteByIndex(int index, byte value)
	{
		switch (index)
		{
		case 0:
			throw InvalidCast();
		case 1:
			throw InvalidCast();
		case 2:
			throw InvalidCast();
		case 3:
			throw InvalidCast();
		default:
			base.SetByteByIndex(index, value);
			break;
		}
	}

	/// <summary>
	/// With short values as with the other types, only indexes outside 0 to 3 reach the base class.
	/// </summary>
	public override short GetShortByIndex(int index)
	{
		return index switch
		{
			0 => throw NoSuchValue(), 
			1 => throw NoSuchValue(), 
			2 => throw NoSuchValue(), 
			3 => throw NoSuchValue(), 
			_ => base.GetShortByIndex(index), 
		};
	}

	public override void SetShortByIndex(int index, short value)
	{
		switch (index)
		{
		case 0:
			throw InvalidCast();
		case 1:
			throw InvalidCast();
		case 2:
			throw InvalidCast();
		case 3:
			throw InvalidCast();
		default:
			base.SetShortByIndex(index, value);
			break;
		}
	}

	public override int GetIntByIndex(int index)
	{
		return index switch
		{
			0 => throw NoSuchValue(), 
			1 => throw NoSuchValue(), 
			2 => throw NoSuchValue(), 
			3 => throw NoSuchValue(), 
			_ => base.GetIntByIndex(index), 
		};
	}

	public override void SetIntByIndex(int index, int value)
	{
		switch (index)
		{
		case 0:
			throw InvalidCast();
		case 1:
			throw InvalidCast();
		case 2:
			throw InvalidCast();
		case 3:
			throw InvalidCast();
		default:
			base.SetIntByIndex(index, value);
			break;
		}
	}

	public override long GetLongByIndex(int index)
	{
		return index switch
		{
			0 => throw NoSuchValue(), 
			1 => throw NoSuchValue(), 
			2 => throw NoSuchValue(), 
			3 => throw NoSuchValue(), 
			_ => base.GetLongByIndex(index), 
		};
	}

	public override void SetLongByIndex(int index, long value)
	{
		switch (index)
		{
		case 0:
			throw InvalidCast();
		case 1:
			throw InvalidCast();
		case 2:
			throw InvalidCast();
		case 3:
			throw InvalidCast();
		default:
			base.SetLongByIndex(index, value);
			break;
		}
	}

	/// <summary>
	/// Float access follows the same split: positions 0 to 3 throw and every other position is
	/// delegated.
	/// </summary>
	public override float GetFloatByIndex(int index)
	{
		return index switch
		{
			0 => throw NoSuchValue(), 
			1 => throw NoSuchValue(), 
			2 => throw NoSuchValue(), 
			3 => throw NoSuchValue(), 
			_ => base.GetFloatByIndex(index), 
		};
	}

	public override void SetFloatByIndex(int index, float value)
	{
		switch (index)
		{
		case 0:
			throw InvalidCast();
		case 1:
			throw InvalidCast();
		case 2:
			throw InvalidCast();
		case 3:
			throw InvalidCast();
		default:
			base.SetFloatByIndex(index, value);
			break;
		}
	}

	public override double GetDoubleByIndex(int index)
	{
		return index switch
		{
			0 => throw NoSuchValue(), 
			1 => throw NoSuchValue(), 
			2 => throw NoSuchValue(), 
			3 => throw NoSuchValue(), 
			_ => base.GetDoubleByIndex(index), 
		};
	}

	public override void SetDoubleByIndex(int index, double value)
	{
		switch (index)
		{
		case 0:
			throw InvalidCast();
		case 1:
			throw InvalidCast();
		case 2:
			throw InvalidCast();
		case 3:
			throw InvalidCast();
		default:
			base.SetDoubleByIndex(index, value);
			break;
		}
	}

	/// <summary>
	/// ApiEnum values are refused at positions 0 to 3 just like the scalar setters, because none of
	/// the collection fields can hold one.
	/// </summary>
	protected override void SetApiEnumByIndex(int index, ApiEnum value)
	{
		switch (index)
		{
		case 0:
			throw InvalidCast();
		case 1:
			throw InvalidCast();
		case 2:
			throw InvalidCast();
		case 3:
			throw InvalidCast();
		default:
			base.SetApiEnumByIndex(index, value);
			break;
		}
	}

	/// <summary>
	/// The base clone comes first, so its fields are already in place. Each collection field is
	/// then replaced with the result of ObjectUtilities.Clone, so the copy does not hold the
	/// source's collection references. A null field stays null.
	/// </summary>
	public override object Clone()
	{
		NVMeshConstraints nVMeshConstraints = (NVMeshConstraints)base.Clone();
		nVMeshConstraints._BreakLines = (_BreakLines != null) ? ((ICollection<NVVertexLine>)ObjectUtilities.Clone(_BreakLines)) : null;
		nVMeshConstraints._MeshBoundaries = (_MeshBoundaries != null) ? ((ICollection<NVVertexLine>)ObjectUtilities.Clone(_MeshBoundaries)) : null;
		nVMeshConstraints._HoleBoundaries = (_HoleBoundaries != null) ? ((ICollection<NVVertexLine>)ObjectUtilities.Clone(_HoleBoundaries)) : null;
		nVMeshConstraints._RequiredVertexes = ((_RequiredVertexes != null) ? ((IUniformValuesList<NVPrimitiveNamedValuesEx>)ObjectUtilities.Clone(_RequiredVertexes)) : null);
		return nVMeshConstraints;
	}

	/// <summary>
	/// Writes the base fields first, then the four collections under their field names.
	/// DeserializeFields must read the same names, or SerializationInfo.GetValue throws for the
	/// missing entry.
	/// </summary>
	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	public override void SerializeFields(SerializationInfo info, StreamingContext context)
	{
		base.SerializeFields(info, context);
		info.AddValue("BreakLines", _BreakLines);
		info.AddValue("MeshBoundaries", _MeshBoundaries);
		info.AddValue("HoleBoundaries", _HoleBoundaries);
		info.AddValue("RequiredVertexes", _RequiredVertexes);
	}

	/// <summary>
	/// Mirrors SerializeFields: the base state is read first, then each collection by name. A
	/// stored null comes back as null.
	/// </summary>
	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	public override void DeserializeFields(SerializationInfo info, StreamingContext context)
	{
		base.DeserializeFields(info, context);
		_BreakLines = (ICollection<NVVertexLine>)info.GetValue("BreakLines", typeof(ICollection<NVVertexLine>));
		_MeshBoundaries = (ICollection<NVVertexLine>)info.GetValue("MeshBoundaries", typeof(ICollection<NVVertexLine>));
		_HoleBoundaries = (ICollection<NVVertexLine>)info.GetValue("HoleBoundaries", typeof(ICollection<NVVertexLine>));
		_RequiredVertexes = (IUniformValuesList<NVPrimitiveNamedValuesEx>)info.GetValue("RequiredVertexes", typeof(IUniformValuesList<NVPrimitiveNamedValuesEx>));
	}
}
