/*
 * Adds one optional integer setting, GradientBackgroundTheme, to the inherited publish options. It
 * exposes that setting as a typed property and through index-based getters and setters. A static
 * constructor builds a name-to-position map from the type's field metadata once, and the base
 * class reads it through the Indexes override. Each index accessor handles index 12, the index the
 * Field attribute gives this property, and passes every other index to the base. Reading 12
 * through any typed getter throws, so only GetValueByIndex returns it. Writing accepts byte, short
 * and int, and rejects every other typed setter.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;

namespace SelviZa.TruViewPublish
{
	[Serializable]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[TypeInfoAttribute("SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.PublishOptions1", TypeCategory.NamedValues, "SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.PublishOptionsEx")]
	public class NVPublishOptions1: NVPublishOptions
	{
		
		/// <summary>
		/// Shared metadata template, built once per type; the default constructor passes a clone of
		/// it instead of the template itself.
		/// </summary>
		private static readonly SelviZa.ApiFramework.Core.TypeInfo _DefaultTypeInfo;
		/// <summary>
		/// Maps each field name to its position in _DefaultTypeInfo.Fields; every instance shares
		/// this one table.
		/// </summary>
		private static readonly Hashtable _Indexes;
		
/// <summary>
/// Null means the option is unset; SetValueByIndex with null puts it back in this state.
/// </summary>
private System.Nullable<int> _GradientBackgroundTheme;
		
static NVPublishOptions1()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPublishOptions1));
			
_Indexes = new Hashtable();
			// Keys are field names and values are list positions, so a field third in the list
			// maps to 2; a repeated name keeps its last position because the indexer overwrites.
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
			{
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
				
}
		}
		
protected override Hashtable Indexes
		{
			get { return _Indexes; }
		}
		
public NVPublishOptions1(): this((SelviZa.ApiFramework.Core.TypeInfo)_DefaultTypeInfo.Clone(), false)
		{

}
		public NVPublishOptions1(SelviZa.ApiFramework.Core.TypeInfo typeInfo): this(typeInfo, false)
		{
}
		
protected NVPublishOptions1(SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
	
		}
	
		/// <summary>
		/// The 12 here is the index every switch below uses for this property.
		/// </summary>
		[Field("GradientBackgroundTheme", 12, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Int32", true)]
		public System.Nullable<int> GradientBackgroundTheme
		{
			get { return _GradientBackgroundTheme; }
			set { _GradientBackgroundTheme = value; }
		}
		
		
		public override object GetValueByIndex(int index)
		{
			// Only index 12 is answered here; any other index goes to the base, which handles the
			// inherited fields.
			switch (index)
			{
				
case 12:
					return this.GradientBackgroundTheme;
					
			}
			return base.GetValueByIndex(index);
		}
		
		public override void SetValueByIndex(int index, object value)
		{
			switch (index)
			{
				
case 12:
					// Null clears the option; a non-null value is handed to SetPrimitiveByIndex
					// instead of being cast and stored here.
					if (value == null)
					{
						this.GradientBackgroundTheme = default(System.Nullable<int>);
					}
					else
					{
						SetPrimitiveByIndex(index, value);
					}
					break;
					
				default:
					base.SetValueByIndex(index, value);
					break;
			}
		}

		public override bool GetBooleanByIndex(int index)
		{
			// The option is only readable boxed through GetValueByIndex; every typed getter throws
			// NoSuchValue for index 12.
			switch (index)
			{
				
case 12:
					throw NVNamedValues.NoSuchValue();
					
			}
			return base.GetBooleanByIndex(index);
		}
		
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch (index)
			{
				
case 12:
					// A Boolean is not accepted for this integer option.
					throw NVNamedValues.InvalidCast();
					
				default:
					base.SetBooleanByIndex(index, value);
					break;
			}
		}
		
		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
				
case 12:
					throw NVNamedValues.NoSuchValue();
					
			}
			return base.GetCharByIndex(index);
		}
		
		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
				
case 12:
					throw NVNamedValues.InvalidCast();
					
				default:
					base.SetCharByIndex(index, value);
					break;
			}
		}
		
		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
				
case 12:
					throw NVNamedValues.NoSuchValue();
					
			}
			return base.GetByteByIndex(index);
		}
		
		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
				
case 12:
					// A byte widens to int without loss; for example, 200 is stored as 200.
					this.GradientBackgroundTheme = (Nullable<Int32>) value;
					break;
					
				default:
					base.SetByteByIndex(index, value);
					break;
			}
		}
		
		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
				
case 12:
					throw NVNamedValues.NoSuchValue();
					
			}
			return base.GetShortByIndex(index);
		}
		
		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
				
case 12:
					// A short widens to int without loss, so -5 is stored as -5.
					this.GradientBackgroundTheme = (Nullable<Int32>) value;
					break;
					
				default:
					base.SetShortByIndex(index, value);
					break;
			}
		}
		
		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
				
case 12:
					throw NVNamedValues.NoSuchValue();
					
			}
			return base.GetIntByIndex(index);
		}
		
		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
				
case 12:
					// An int is stored as is, and this also marks the option as set.
					this.GradientBackgroundTheme = (Nullable<Int32>) value;
					break;
					
				default:
					base.SetIntByIndex(index, value);
					break;
			}
		}
		
		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
				
case 12:
					throw NVNamedValues.NoSuchValue();
					
			}
			return base.GetLongByIndex(index);
		}
		
		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
				
case 12:
					// A long is rejected even when it would fit in an int; for example, 5L still
					// throws InvalidCast.
					throw NVNamedValues.InvalidCast();
					
				default:
					base.SetLongByIndex(index, value);
					break;
			}
		}
		
		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
				
case 12:
					throw NVNamedValues.NoSuchValue();
					
			}
			return base.GetFloatByIndex(index);
		}
		
		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
				
case 12:
					// Floating-point values are rejected and never rounded; a double is rejected
					// below in the same way.
					throw NVNamedValues.InvalidCast();
					
				default:
					base.SetFloatByIndex(index, value);
					break;
			}
		}
		
		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				
case 12:
					throw NVNamedValues.NoSuchValue();
					
			}
			return base.GetDoubleByIndex(index);
		}
		
		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
				
case 12:
					throw NVNamedValues.InvalidCast();
					
				default:
					base.SetDoubleByIndex(index, value);
					break;
			}
		}
		
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch (index)
			{
				
case 12:
					// Enum values cannot be stored in this option.
					throw NVNamedValues.InvalidCast();
					
				default:
					base.SetApiEnumByIndex(index, value);
					break;
			}
		}
		
		public override object Clone()
		{
			// No field-specific copy step happens here; the cast throws InvalidCastException if
			// base.Clone returns a different runtime type.
			NVPublishOptions1 copy = (NVPublishOptions1) base.Clone();
			
			return copy;
		}
		
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields (info, context);
			// Base fields are written first and this key follows; an unset option is written as
			// null.
			info.AddValue ("GradientBackgroundTheme", this._GradientBackgroundTheme);
		}
		
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields (info, context);
			// Reads the key written by SerializeFields, after the base fields, in the same order;
			// GetValue throws SerializationException if the key is missing.
			this._GradientBackgroundTheme = (Nullable<Int32>) info.GetValue ("GradientBackgroundTheme", typeof (Nullable<Int32>));
		}
	}
}
