#if !FOR_API_DOC_ONLY
namespace SelviZa.ApiFramework.Tuples
{
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

[Serializable, Obfuscation(Exclude=true, ApplyToMembers=true), TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Int2D", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")] public class NVInt2D : NVPrimitiveNamedValues
{
static readonly TypeInfo _DefaultTypeInfo;
static readonly Hashtable _Indexes;

int _X;

int _Y;

static NVInt2D()
{
_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVInt2D));
_Indexes = new Hashtable();
for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
{
_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
}

}

protected override System.Collections.Hashtable Indexes
{
get
{
return _Indexes;
}
}
public NVInt2D() : this((TypeInfo)_DefaultTypeInfo.Clone(), false)
{
}

public NVInt2D(TypeInfo typeInfo) : this(typeInfo, false)
{
}

protected NVInt2D(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
{
}

	[Field("X", 0, ":int", false)]
public int X
{
get
{
return _X;
}

set
{
_X = value;
}
}

	[Field("Y", 1, ":int", false)]
public int Y
{
get
{
return _Y;
}

set
{
_Y = value;
}
}

public override object GetValueByIndex(int index)
{
switch (index)
{
case 0:
return X;

case 1:
return Y;

default:
return base.GetValueByIndex(index);
}
}

public override void SetValueByIndex(int index, object value)
{
switch (index)
{
case 0:
SetPrimitiveByIndex(index, value);
return;

case 1:
SetPrimitiveByIndex(index, value);
return;

default:
base.SetValueByIndex(index, value);
return;
}
}

public override bool GetBooleanByIndex(int index)
{
switch (index)
{
case 0:
throw NoSuchValue();

case 1:
throw NoSuchValue();

default:
return base.GetBooleanByIndex(index);
}
}

public override void SetBooleanByIndex(int index, bool value)
{
switch (index)
{
case 0:
throw InvalidCast();

case 1:
throw InvalidCast();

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
throw NoSuchValue();

case 1:
throw NoSuchValue();

default:
return base.GetCharByIndex(index);
}
}

public override void SetCharByIndex(int index, char value)
{
switch (index)
{
case 0:
throw InvalidCast();

case 1:
throw InvalidCast();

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
throw NoSuchValue();

case 1:
throw NoSuchValue();

default:
return base.GetByteByIndex(index);
}
}

public override void SetByteByIndex(int index, byte value)
{
switch (index)
{
case 0:
X = value;
return;

case 1:
Y = value;
return;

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
throw NoSuchValue();

case 1:
throw NoSuchValue();

default:
return base.GetShortByIndex(index);
}
}

public override void SetShortByIndex(int index, short value)
{
switch (index)
{
case 0:
X = value;
return;

case 1:
Y = value;
return;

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
return X;

case 1:
return Y;

default:
return base.GetIntByIndex(index);
}
}

public override void SetIntByIndex(int index, int value)
{
switch (index)
{
case 0:
X = value;
return;

case 1:
Y = value;
return;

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
return X;

case 1:
return Y;

default:
return base.GetLongByIndex(index);
}
}

public override void SetLongByIndex(int index, long value)
{
switch (index)
{
case 0:
throw InvalidCast();

case 1:
throw InvalidCast();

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
throw NoSuchValue();

case 1:
throw NoSuchValue();

default:
return base.GetFloatByIndex(index);
}
}

public override void SetFloatByIndex(int index, float value)
{
switch (index)
{
case 0:
throw InvalidCast();

case 1:
throw InvalidCast();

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
return X;

case 1:
return Y;

default:
return base.GetDoubleByIndex(index);
}
}

public override void SetDoubleByIndex(int index, double value)
{
switch (index)
{
case 0:
throw InvalidCast();

case 1:
throw InvalidCast();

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
throw InvalidCast();

case 1:
throw InvalidCast();

default:
base.SetApiEnumByIndex(index, value);
return;
}
}

public override object Clone()
{
NVInt2D c = (NVInt2D)base.Clone();
return c;
}

#if !CLIENT_AFTER_SERVER

[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
public override void SerializeFields(SerializationInfo info, StreamingContext context)
{
base.SerializeFields(info, context);
info.AddValue("X", _X);
info.AddValue("Y", _Y);
}

#endif

#if !SERVER_BEFORE_CLIENT

[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
public override void DeserializeFields(SerializationInfo info, StreamingContext context)
{
base.DeserializeFields(info, context);
_X = info.GetInt32("X");
_Y = info.GetInt32("Y");
}

#endif

#if !CLIENT_AFTER_SERVER

[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
public override void Serialize(PrimitiveNamedValuesSerializer serializer)
{
base.Serialize(serializer);
((BinaryWriter)serializer).Write(_X);
((BinaryWriter)serializer).Write(_Y);
}

#endif

#if !SERVER_BEFORE_CLIENT

[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
{
base.Deserialize(deserializer);
_X = deserializer.ReadInt32();
_Y = deserializer.ReadInt32();
}

#endif

#if !CLIENT_AFTER_SERVER

[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
{
if (index < 0)
{
base.SerializeByIndex(serializer, index);
return;
}
switch(index)
{
case 0:
((BinaryWriter)serializer).Write(_X);
return;

case 1:
((BinaryWriter)serializer).Write(_Y);
return;

default:
throw IndexOutOfBounds(index);
}

}

#endif

#if !SERVER_BEFORE_CLIENT

[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
{
if (index < 0)
{
base.DeserializeByIndex(deserializer, index);
return;
}
switch(index)
{
case 0:
_X = deserializer.ReadInt32();
return;

case 1:
_Y = deserializer.ReadInt32();
return;

default:
throw IndexOutOfBounds(index);
}

}

#endif

#if !OUTPUT_REMOVED

protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
{
if (start < 0)
{
base.InnerSerializeByIndexRange(serializer, start, (end < 0) ? end : -1);
start = 0;
}
if (end >= start)
{
if (start == 0)
{
((BinaryWriter)serializer).Write(_X);
if (end == 0)
{
return;
}
}
((BinaryWriter)serializer).Write(_Y);
}

}

#endif

#if !INPUT_REMOVED

protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
{
if (start < 0)
{
base.InnerDeserializeByIndexRange(deserializer, start, (end < 0) ? end : -1);
start = 0;
}
if (end >= start)
{
if (start == 0)
{
_X = deserializer.ReadInt32();
if (end == 0)
{
return;
}
}
_Y = deserializer.ReadInt32();
}

}

#endif
}
}
#endif
