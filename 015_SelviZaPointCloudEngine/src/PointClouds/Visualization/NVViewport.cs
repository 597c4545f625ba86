/*
 * Holds a viewport description as a named-values record: an image plane, a width and height as
 * doubles, and a width and height in pixels as ints. Each value has a fixed index from 0 to 4 that
 * matches its Field attribute. The typed get/set-by-index overrides switch on that index, handle
 * 0–4 here, and pass any other index to the base class. Serialization is done either by key
 * through SerializationInfo or positionally through a serializer stream. In the positional form
 * the base fields come first, then the five values in index order, so reading must follow the same
 * order. Clone gives the copy its own image plane.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.Exceptions;

namespace SelviZa.PointCloudEngine.PointClouds.Visualization
{
	[Serializable]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	[TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Visualization.Viewport", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	public class NVViewport : NVPrimitiveNamedValues
	{
		 /// <summary>
		 /// Built once for the type; the parameterless constructor clones it so instances do not
		 /// share one TypeInfo object.
		 /// </summary>
		 private static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof (NVViewport));
		/// <summary>
		/// Maps each field name to its position in _DefaultTypeInfo.Fields and is exposed through
		/// the Indexes override; it is filled once and shared by all instances.
		/// </summary>
		private static readonly Hashtable _Indexes = new Hashtable();

		static NVViewport()
		{
			// Keys are field names and values are list positions, so if "ImagePlane" is first in
			// Fields it maps to 0; this position is not checked here against the index in the
			// Field attribute.
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
			{
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		protected override Hashtable Indexes
		{
			get
			{
				return _Indexes;
			}
		}

		/// <summary>
		/// Cloning keeps changes to this instance's type info from reaching the shared static
		/// default.
		/// </summary>
		public NVViewport() : this((TypeInfo) _DefaultTypeInfo.Clone(), false)
		{
		}

		public NVViewport(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}
		
		/// <summary>
		/// The base constructor always receives true here, whatever fromSubclass is.
		/// </summary>
		protected NVViewport(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
		}
			
	

		/// <summary>
		/// Index 0; starts as a fresh empty plane, so it is non-null unless a caller assigns null
		/// through the setter or SetValueByIndex.
		/// </summary>
		private NVPlaneWithBasis _ImagePlane = new NVPlaneWithBasis();
		[Field("ImagePlane", 0, "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Visualization.PlaneWithBasis", false)]
		public NVPlaneWithBasis ImagePlane
		{
			get 
			{
				return _ImagePlane;
			}
			set
			{
				_ImagePlane = value;
			}
			
		}
		
		/// <summary>
		/// Index 1, default 0; the typed setters fill it from byte, short, int, float or double.
		/// </summary>
		private double _ViewportWidth = 0;
		[Field("ViewportWidth", 1, ":double", false)]
		public double ViewportWidth
		{
			get 
			{
				return _ViewportWidth;
			}
			set
			{
				_ViewportWidth = value;
			}
			
		}
		
		private double _ViewportHeight = 0;
		[Field("ViewportHeight", 2, ":double", false)]
		public double ViewportHeight
		{
			get 
			{
				return _ViewportHeight;
			}
			set
			{
				_ViewportHeight = value;
			}
			
		}
		
		/// <summary>
		/// Index 3; only byte, short and int values can be stored here, because no typed setter
		/// narrows a float, double or long to int.
		/// </summary>
		private int _ViewportWidthPixels = 0;
		[Field("ViewportWidthPixels", 3, ":int", false)]
		public int ViewportWidthPixels
		{
			get 
			{
				return _ViewportWidthPixels;
			}
			set
			{
				_ViewportWidthPixels = value;
			}
			
		}
		
		private int _ViewportHeightPixels = 0;
		[Field("ViewportHeightPixels", 4, ":int", false)]
		public int ViewportHeightPixels
		{
			get 
			{
				return _ViewportHeightPixels;
			}
			set
			{
				_ViewportHeightPixels = value;
			}
			
		}
		
		/// <summary>
		/// Returns boxed values: a NVPlaneWithBasis for 0, a boxed double for 1 and 2, and a boxed
		/// int for 3 and 4; any other index, including a negative one, goes to the base.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			switch(index)
			{
				case 0:
				{
					return ImagePlane;
				}
				case 1:
				{
					return ViewportWidth;
				}
				case 2:
				{
					return ViewportHeight;
				}
				case 3:
				{
					return ViewportWidthPixels;
				}
				case 4:
				{
					return ViewportHeightPixels;
				}
				default:
				{
					return base.GetValueByIndex(index);
				}
			}
		}

		public override void SetValueByIndex(int index, object value)
		{
			switch(index)
			{
				case 0:
				{
					// A direct cast, so an object of another type raises InvalidCastException,
					// while null is accepted and clears the plane.
					ImagePlane = (NVPlaneWithBasis)value;
					break;
				}
				case 1:
				{
					// The numeric fields are set through the base helper SetPrimitiveByIndex
					// instead of a cast here.
					SetPrimitiveByIndex(index, value);
					break;
				}
				case 2:
				{
					SetPrimitiveByIndex(index, value);
					break;
				}
				case 3:
				{
					SetPrimitiveByIndex(index, value);
					break;
				}
				case 4:
				{
					SetPrimitiveByIndex(index, value);
					break;
				}
				default:
				{
					base.SetValueByIndex(index, value);
					break;
				}
			}
		}

		/// <summary>
		/// None of the five values is a bool, so every local index throws the exception returned by
		/// NoSuchValue.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			switch(index)
			{
				case 0:
				{
					throw NoSuchValue();
				}
				case 1:
				{
					throw NoSuchValue();
				}
				case 2:
				{
					throw NoSuchValue();
				}
				case 3:
				{
					throw NoSuchValue();
				}
				case 4:
				{
					throw NoSuchValue();
				}
				default:
				{
					return base.GetBooleanByIndex(index);
				}
			}
		}

		/// <summary>
		/// Writing a bool to any local index throws the exception returned by InvalidCast.
		/// </summary>
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch(index)
			{
				case 0:
				{
					throw InvalidCast();
				}
				case 1:
				{
					throw InvalidCast();
				}
				case 2:
				{
					throw InvalidCast();
				}
				case 3:
				{
					throw InvalidCast();
				}
				case 4:
				{
					throw InvalidCast();
				}
				default:
				{
					base.SetBooleanByIndex(index, value);
					break;
				}
			}
		}

		/// <summary>
		/// No value here is a char, so reads of 0–4 throw.
		/// </summary>
		public override char GetCharByIndex(int index)
		{
			switch(index)
			{
				case 0:
				{
					throw NoSuchValue();
				}
				case 1:
				{
					throw NoSuchValue();
				}
				case 2:
				{
					throw NoSuchValue();
				}
				case 3:
				{
					throw NoSuchValue();
				}
				case 4:
				{
					throw NoSuchValue();
				}
				default:
				{
					return base.GetCharByIndex(index);
				}
			}
		}

		public override void SetCharByIndex(int index, char value)
		{
			switch(index)
			{
				case 0:
				{
					throw InvalidCast();
				}
				case 1:
				{
					throw InvalidCast();
				}
				case 2:
				{
					throw InvalidCast();
				}
				case 3:
				{
					throw InvalidCast();
				}
				case 4:
				{
					throw InvalidCast();
				}
				default:
				{
					base.SetCharByIndex(index, value);
					break;
				}
			}
		}

		/// <summary>
		/// Reads never narrow, so even the int pixel fields reject a byte read.
		/// </summary>
		public override byte GetByteByIndex(int index)
		{
			switch(index)
			{
				case 0:
				{
					throw NoSuchValue();
				}
				case 1:
				{
					throw NoSuchValue();
				}
				case 2:
				{
					throw NoSuchValue();
				}
				case 3:
				{
					throw NoSuchValue();
				}
				case 4:
				{
					throw NoSuchValue();
				}
				default:
				{
					return base.GetByteByIndex(index);
				}
			}
		}

		/// <summary>
		/// Byte widens exactly into every numeric field; for example, 200 at index 3 sets
		/// ViewportWidthPixels to 200, and 200 at index 1 sets ViewportWidth to 200.0.
		/// </summary>
		public override void SetByteByIndex(int index, byte value)
		{
			switch(index)
			{
				case 0:
				{
					throw InvalidCast();
				}
				case 1:
				{
					ViewportWidth = (double)value;
					break;
				}
				case 2:
				{
					ViewportHeight = (double)value;
					break;
				}
				case 3:
				{
					ViewportWidthPixels = (int)value;
					break;
				}
				case 4:
				{
					ViewportHeightPixels = (int)value;
					break;
				}
				default:
				{
					base.SetByteByIndex(index, value);
					break;
				}
			}
		}

		/// <summary>
		/// Short reads are refused for every local index, for the same reason as byte reads.
		/// </summary>
		public override short GetShortByIndex(int index)
		{
			switch(index)
			{
				case 0:
				{
					throw NoSuchValue();
				}
				case 1:
				{
					throw NoSuchValue();
				}
				case 2:
				{
					throw NoSuchValue();
				}
				case 3:
				{
					throw NoSuchValue();
				}
				case 4:
				{
					throw NoSuchValue();
				}
				default:
				{
					return base.GetShortByIndex(index);
				}
			}
		}

		/// <summary>
		/// A signed short widens without a range check, so -5 at index 1 stores -5.0 as the width.
		/// </summary>
		public override void SetShortByIndex(int index, short value)
		{
			switch(index)
			{
				case 0:
				{
					throw InvalidCast();
				}
				case 1:
				{
					ViewportWidth = (double)value;
					break;
				}
				case 2:
				{
					ViewportHeight = (double)value;
					break;
				}
				case 3:
				{
					ViewportWidthPixels = (int)value;
					break;
				}
				case 4:
				{
					ViewportHeightPixels = (int)value;
					break;
				}
				default:
				{
					base.SetShortByIndex(index, value);
					break;
				}
			}
		}

		/// <summary>
		/// Only the pixel fields can be read as int; the double fields throw instead of being
		/// truncated.
		/// </summary>
		public override int GetIntByIndex(int index)
		{
			switch(index)
			{
				case 0:
				{
					throw NoSuchValue();
				}
				case 1:
				{
					throw NoSuchValue();
				}
				case 2:
				{
					throw NoSuchValue();
				}
				case 3:
				{
					return ViewportWidthPixels;
				}
				case 4:
				{
					return ViewportHeightPixels;
				}
				default:
				{
					return base.GetIntByIndex(index);
				}
			}
		}

		/// <summary>
		/// Int widens exactly to double for the extent fields and is stored directly for the pixel
		/// fields.
		/// </summary>
		public override void SetIntByIndex(int index, int value)
		{
			switch(index)
			{
				case 0:
				{
					throw InvalidCast();
				}
				case 1:
				{
					ViewportWidth = (double)value;
					break;
				}
				case 2:
				{
					ViewportHeight = (double)value;
					break;
				}
				case 3:
				{
					ViewportWidthPixels = (int)value;
					break;
				}
				case 4:
				{
					ViewportHeightPixels = (int)value;
					break;
				}
				default:
				{
					base.SetIntByIndex(index, value);
					break;
				}
			}
		}

		/// <summary>
		/// Pixel counts widen to long; the double fields throw as they do for GetIntByIndex.
		/// </summary>
		public override long GetLongByIndex(int index)
		{
			switch(index)
			{
				case 0:
				{
					throw NoSuchValue();
				}
				case 1:
				{
					throw NoSuchValue();
				}
				case 2:
				{
					throw NoSuchValue();
				}
				case 3:
				{
					return ViewportWidthPixels;
				}
				case 4:
				{
					return ViewportHeightPixels;
				}
				default:
				{
					return base.GetLongByIndex(index);
				}
			}
		}

		/// <summary>
		/// Long is never narrowed, so every local index rejects it, including the int pixel fields.
		/// </summary>
		public override void SetLongByIndex(int index, long value)
		{
			switch(index)
			{
				case 0:
				{
					throw InvalidCast();
				}
				case 1:
				{
					throw InvalidCast();
				}
				case 2:
				{
					throw InvalidCast();
				}
				case 3:
				{
					throw InvalidCast();
				}
				case 4:
				{
					throw InvalidCast();
				}
				default:
				{
					base.SetLongByIndex(index, value);
					break;
				}
			}
		}

		/// <summary>
		/// Reading a double field as float would narrow it, so all local indices throw.
		/// </summary>
		public override float GetFloatByIndex(int index)
		{
			switch(index)
			{
				case 0:
				{
					throw NoSuchValue();
				}
				case 1:
				{
					throw NoSuchValue();
				}
				case 2:
				{
					throw NoSuchValue();
				}
				case 3:
				{
					throw NoSuchValue();
				}
				case 4:
				{
					throw NoSuchValue();
				}
				default:
				{
					return base.GetFloatByIndex(index);
				}
			}
		}

		/// <summary>
		/// Float widens to double for indices 1 and 2; the pixel fields reject it because that
		/// would mean a float-to-int conversion.
		/// </summary>
		public override void SetFloatByIndex(int index, float value)
		{
			switch(index)
			{
				case 0:
				{
					throw InvalidCast();
				}
				case 1:
				{
					ViewportWidth = (double)value;
					break;
				}
				case 2:
				{
					ViewportHeight = (double)value;
					break;
				}
				case 3:
				{
					throw InvalidCast();
				}
				case 4:
				{
					throw InvalidCast();
				}
				default:
				{
					base.SetFloatByIndex(index, value);
					break;
				}
			}
		}

		/// <summary>
		/// Every numeric field can be read as double; a pixel count of 640 comes back as 640.0.
		/// </summary>
		public override double GetDoubleByIndex(int index)
		{
			switch(index)
			{
				case 0:
				{
					throw NoSuchValue();
				}
				case 1:
				{
					return ViewportWidth;
				}
				case 2:
				{
					return ViewportHeight;
				}
				case 3:
				{
					return ViewportWidthPixels;
				}
				case 4:
				{
					return ViewportHeightPixels;
				}
				default:
				{
					return base.GetDoubleByIndex(index);
				}
			}
		}

		/// <summary>
		/// Only the double fields accept a double; 640.0 written at index 3 throws instead of
		/// becoming 640.
		/// </summary>
		public override void SetDoubleByIndex(int index, double value)
		{
			switch(index)
			{
				case 0:
				{
					throw InvalidCast();
				}
				case 1:
				{
					ViewportWidth = (double)value;
					break;
				}
				case 2:
				{
					ViewportHeight = (double)value;
					break;
				}
				case 3:
				{
					throw InvalidCast();
				}
				case 4:
				{
					throw InvalidCast();
				}
				default:
				{
					base.SetDoubleByIndex(index, value);
					break;
				}
			}
		}

		/// <summary>
		/// None of the five fields holds an ApiEnum, so every local index throws.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch(index)
			{
				case 0:
				{
					throw InvalidCast();
				}
				case 1:
				{
					throw InvalidCast();
				}
				case 2:
				{
					throw InvalidCast();
				}
				case 3:
				{
					throw InvalidCast();
				}
				case 4:
				{
					throw InvalidCast();
				}
				default:
				{
					base.SetApiEnumByIndex(index, value);
					break;
				}
			}
		}
		
		/// <summary>
		/// After base.Clone, the plane is replaced with its own clone so the copy and the original
		/// do not share one plane; a null plane stays null, and the numeric fields are left as
		/// base.Clone produced them.
		/// </summary>
		public override object Clone()
		{
			NVViewport clone = (NVViewport) base.Clone();
			// The cast to NVNamedValues selects that type's Clone, and its result is cast back to
			// NVPlaneWithBasis.
			clone._ImagePlane = _ImagePlane == null ? null : (NVPlaneWithBasis) ((NVNamedValues) _ImagePlane).Clone();
			return clone;
		}
		
		/// <summary>
		/// Writes by key after the base fields; the key strings must match those read in
		/// DeserializeFields.
		/// </summary>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);
			
			info.AddValue("ImagePlane", _ImagePlane);
			info.AddValue("ViewportWidth", _ViewportWidth);
			info.AddValue("ViewportHeight", _ViewportHeight);
			info.AddValue("ViewportWidthPixels", _ViewportWidthPixels);
			info.AddValue("ViewportHeightPixels", _ViewportHeightPixels);
			
		}
		
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			
			// SerializationInfo.GetValue throws SerializationException when the key is missing, so
			// data lacking any of these five keys fails to load.
			_ImagePlane = (NVPlaneWithBasis)info.GetValue("ImagePlane", typeof(NVPlaneWithBasis));
			_ViewportWidth = (double)info.GetDouble("ViewportWidth");
			_ViewportHeight = (double)info.GetDouble("ViewportHeight");
			_ViewportWidthPixels = (int)info.GetInt32("ViewportWidthPixels");
			_ViewportHeightPixels = (int)info.GetInt32("ViewportHeightPixels");
			
		}
		
		/// <summary>
		/// Positional write: base fields first, then the plane and the four numbers in index order;
		/// Deserialize reads the same sequence, so the two must be changed together.
		/// </summary>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			base.Serialize(serializer);
			
			serializer.Write(_ImagePlane);
			
			serializer.Write(_ViewportWidth);
			serializer.Write(_ViewportHeight);
			serializer.Write(_ViewportWidthPixels);
			serializer.Write(_ViewportHeightPixels);
		}
		
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);

			// Reads into the existing plane object and does not reassign _ImagePlane, unlike
			// DeserializeFields, which replaces the reference.
			deserializer.Read(_ImagePlane);
			_ViewportWidth = (double)deserializer.ReadDouble();
			_ViewportHeight = (double)deserializer.ReadDouble();
			_ViewportWidthPixels = (int)deserializer.ReadInt32();
			_ViewportHeightPixels = (int)deserializer.ReadInt32();
		}
		
		/// <summary>
		/// Negative indices belong to the base class's fields; 0–4 write one local value, and
		/// anything above 4 throws the exception from IndexOutOfBounds.
		/// </summary>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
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
				{
					serializer.Write(_ImagePlane);
					break;
				}
				case 1:
				{
					serializer.Write(_ViewportWidth);
					break;
				}
				case 2:
				{
					serializer.Write(_ViewportHeight);
					break;
				}
				case 3:
				{
					serializer.Write(_ViewportWidthPixels);
					break;
				}
				case 4:
				{
					serializer.Write(_ViewportHeightPixels);
					break;
				}
				default:
				{
					throw IndexOutOfBounds(index);
				}
			}
		}
		
		/// <summary>
		/// Mirrors SerializeByIndex index for index, so a value written at index k must be read
		/// back at the same k.
		/// </summary>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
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
				{
					deserializer.Read(_ImagePlane);
					break;
				}
				case 1:
				{
					_ViewportWidth = (double)deserializer.ReadDouble();
					break;
				}
				case 2:
				{
					_ViewportHeight = (double)deserializer.ReadDouble();
					break;
				}
				case 3:
				{
					_ViewportWidthPixels = (int)deserializer.ReadInt32();
					break;
				}
				case 4:
				{
					_ViewportHeightPixels = (int)deserializer.ReadInt32();
					break;
				}
				default:
				{
					throw IndexOutOfBounds(index);
				}
			}
		}

		/// <summary>
		/// Writes the inclusive index range start..end. A negative start first lets the base write
		/// its part up to min(end, -1) and then continues from 0. For example, start -2 and end 2
		/// gives the base (-2, -1), then writes the plane, width and height and stops.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			if (start < 0)
			{
				base.InnerSerializeByIndexRange(serializer, start, end < 0 ? end : -1);
				start = 0;
			}
			
			// Reached when end was negative, so the base already wrote the whole range, or when
			// the caller passed an empty range.
			if (end < start)
			{
				return;
			}
			
			// Each case falls through the later fields in index order and returns right after the
			// field at end; an end beyond 4 simply writes through to ViewportHeightPixels, so
			// start 1 and end 10 write four values.
			switch(start)
			{
				case 0:
				{	
					serializer.Write(_ImagePlane);
					if (end == 0) return;
				
					serializer.Write(_ViewportWidth);
					if (end == 1) return;
				
					serializer.Write(_ViewportHeight);
					if (end == 2) return;
				
					serializer.Write(_ViewportWidthPixels);
					if (end == 3) return;
				
					serializer.Write(_ViewportHeightPixels);
					break;
				}
				case 1:
				{	
					serializer.Write(_ViewportWidth);
					if (end == 1) return;
				
					serializer.Write(_ViewportHeight);
					if (end == 2) return;
				
					serializer.Write(_ViewportWidthPixels);
					if (end == 3) return;
				
					serializer.Write(_ViewportHeightPixels);
					break;
				}
				case 2:
				{	
					serializer.Write(_ViewportHeight);
					if (end == 2) return;
				
					serializer.Write(_ViewportWidthPixels);
					if (end == 3) return;
				
					serializer.Write(_ViewportHeightPixels);
					break;
				}
				case 3:
				{	
					serializer.Write(_ViewportWidthPixels);
					if (end == 3) return;
				
					serializer.Write(_ViewportHeightPixels);
					break;
				}
				// Covers start 4, which writes only ViewportHeightPixels.
				default:
				{
					serializer.Write(_ViewportHeightPixels);
					break;
				}
			}
		}
		
		/// <summary>
		/// Mirrors InnerSerializeByIndexRange step for step; the same start and end must be used on
		/// both sides, or the typed reads will take bytes meant for another field.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			if (start < 0)
			{
				// Base fields come first in the stream, so they are read before any local value; a
				// negative end means the range ends inside the base.
				base.InnerDeserializeByIndexRange(deserializer, start, end < 0 ? end : -1);
				start = 0;
			}
			
			if (end < start)
			{
				return;
			}
			
			switch(start)
			{
				// Reads through the fields in index order and stops after the one at end, matching
				// the writer's layout.
				case 0:
				{	
					deserializer.Read(_ImagePlane);
					if (end == 0) return;
				
					_ViewportWidth = (double)deserializer.ReadDouble();
					if (end == 1) return;
				
					_ViewportHeight = (double)deserializer.ReadDouble();
					if (end == 2) return;
				
					_ViewportWidthPixels = (int)deserializer.ReadInt32();
					if (end == 3) return;
				
					_ViewportHeightPixels = (int)deserializer.ReadInt32();
					break;
				}
				case 1:
				{	
					_ViewportWidth = (double)deserializer.ReadDouble();
					if (end == 1) return;
				
					_ViewportHeight = (double)deserializer.ReadDouble();
					if (end == 2) return;
				
					_ViewportWidthPixels = (int)deserializer.ReadInt32();
					if (end == 3) return;
				
					_ViewportHeightPixels = (int)deserializer.ReadInt32();
					break;
				}
				case 2:
				{	
					_ViewportHeight = (double)deserializer.ReadDouble();
					if (end == 2) return;
				
					_ViewportWidthPixels = (int)deserializer.ReadInt32();
					if (end == 3) return;
				
					_ViewportHeightPixels = (int)deserializer.ReadInt32();
					break;
				}
				case 3:
				{	
					_ViewportWidthPixels = (int)deserializer.ReadInt32();
					if (end == 3) return;
				
					_ViewportHeightPixels = (int)deserializer.ReadInt32();
					break;
				}
				// Covers start 4, reading only the height in pixels.
				default:
				{
					_ViewportHeightPixels = (int)deserializer.ReadInt32();
					break;
				}
			}
		}

	}


}
