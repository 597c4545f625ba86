/*
 * Holds one nested NVFilter as a named-values field called Filter and exposes it by property, by
 * position and through cloning and serialization. A static constructor builds the type info and a
 * name-to-position table once for the whole type, and the Indexes property hands that shared table
 * to the base class. Position 0 is handled here in every by-index method, and all other positions
 * fall through to NVMultipartFilter. The typed getters and setters reject position 0, so the
 * nested filter is reached only as an object, through GetValueByIndex, SetValueByIndex or the
 * property.
 */
using System;
using System.Reflection;
using System.Collections;
using SelviZa.ApiFramework.Core;

/*
*  NVNotFilter.cs
*/
namespace SelviZa.ApiFramework.Properties.Queries
{
using System.Runtime.Serialization;
using System.Security.Permissions;
	#region TypeInfoAttribute
	[global::SelviZa.ApiFramework.Core.TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.NotFilter", global::SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.MultipartFilterEx")]
	#endregion


	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	[Serializable]
	public class NVNotFilter:global::SelviZa.ApiFramework.Properties.Queries.NVMultipartFilter
	{
	
		/// <summary>
		/// Builds from a clone of the shared static type info rather than the static instance
		/// itself, so this object never holds the same TypeInfo reference as the type-wide default.
		/// </summary>
		public NVNotFilter():this((global::SelviZa.ApiFramework.Core.TypeInfo)_DefaultTypeInfo.Clone(), false)
		{
		
		}
		
		public NVNotFilter(global::SelviZa.ApiFramework.Core.TypeInfo typeInfo):this(typeInfo,false)
		{
		
		
		
		}
		
		/// <summary>
		/// Both public constructors end here; the base constructor receives true as its second
		/// argument in every case, whatever fromSubclass holds.
		/// </summary>
		protected NVNotFilter(global::SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass):base(typeInfo,true)
		{
		
		
		
		}
		
		/// <summary>
		/// May be null: nothing here sets it at construction, and Clone and serialization both
		/// carry a null through unchanged.
		/// </summary>
		private global::SelviZa.ApiFramework.Properties.Queries.NVFilter _Filter;
		
		/// <summary>
		/// The 0 given here is the same number the switch cases below use for this field; the
		/// attribute and every case 0 have to change together, or position 0 would reach a
		/// different field.
		/// </summary>
		[global::SelviZa.ApiFramework.Core.Field("Filter", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.BoxedTypedNamedValues< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.Filter >",
			 false
			 
		 )]
		public  global::SelviZa.ApiFramework.Properties.Queries.NVFilter Filter
		{
			get
			{
				
				return _Filter;
			}
			// No check is made, so null or any NVFilter subclass is stored as given.
			set
			{
				
				_Filter = value;
				
				
			}
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override object GetValueByIndex(int index)
		{
		
			#region Switch index
			// Position 0 is the only one this class owns; for example, index 3 is not matched here
			// and goes straight to the base implementation.
			switch(index)
			{
				
				case 0 :
					{
					
						return Filter;
						
					}
			 
				default :
					{
					
						return base.GetValueByIndex(index);
						
					}
			}
			#endregion
			
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override void SetValueByIndex(int index, object value)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
				
					{
						// A null value passes the cast and clears the field, while an object of
						// any other type raises InvalidCastException before anything is stored.
						Filter = (global::SelviZa.ApiFramework.Properties.Queries.NVFilter)value;
						break;
					}
					
					
				default :
					{
						base.SetValueByIndex(index, value);
						break;
					}
					
			}
			#endregion
			
			
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override bool GetBooleanByIndex(int index)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
					{
						// The field holds a filter object, not a boolean, so a typed read of
						// position 0 fails instead of converting; the char, byte, short, int,
						// long, float and double getters below behave the same way.
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
							
							
						
					}
			 
				default :
					{
					
						return base.GetBooleanByIndex(index);
						
					}
			}
			#endregion
		
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override void SetBooleanByIndex(int index, bool value)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
				
					{
						// Typed writes to position 0 fail with an invalid-cast error rather than
						// the no-such-value error the getters use, since the position exists but
						// cannot take a primitive.
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
					}
					
					
				default :
					{
						base.SetBooleanByIndex(index, value);
						break;
					}
					
			}
			#endregion
			
			
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override char GetCharByIndex(int index)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
							
							
						
					}
			 
				default :
					{
					
						return base.GetCharByIndex(index);
						
					}
			}
			#endregion
		
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override void SetCharByIndex(int index, char value)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
				
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
					}
					
					
				default :
					{
						base.SetCharByIndex(index, value);
						break;
					}
					
			}
			#endregion
			
			
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override byte GetByteByIndex(int index)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
							
							
						
					}
			 
				default :
					{
					
						return base.GetByteByIndex(index);
						
					}
			}
			#endregion
		
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override void SetByteByIndex(int index, byte value)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
				
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
					}
					
					
				default :
					{
						base.SetByteByIndex(index, value);
						break;
					}
					
			}
			#endregion
			
			
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override short GetShortByIndex(int index)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
							
							
						
					}
			 
				default :
					{
					
						return base.GetShortByIndex(index);
						
					}
			}
			#endregion
		
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override void SetShortByIndex(int index, short value)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
				
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
					}
					
					
				default :
					{
						base.SetShortByIndex(index, value);
						break;
					}
					
			}
			#endregion
			
			
		}

		
				
                
		
		/// <summary>
		/// The integer pair follows the same split: position 0 raises an error, and every other
		/// position is handled by the base.
		/// </summary>
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override int GetIntByIndex(int index)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
							
							
						
					}
			 
				default :
					{
					
						return base.GetIntByIndex(index);
						
					}
			}
			#endregion
		
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override void SetIntByIndex(int index, int value)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
				
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
					}
					
					
				default :
					{
						base.SetIntByIndex(index, value);
						break;
					}
					
			}
			#endregion
			
			
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override long GetLongByIndex(int index)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
							
							
						
					}
			 
				default :
					{
					
						return base.GetLongByIndex(index);
						
					}
			}
			#endregion
		
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override void SetLongByIndex(int index, long value)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
				
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
					}
					
					
				default :
					{
						base.SetLongByIndex(index, value);
						break;
					}
					
			}
			#endregion
			
			
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override float GetFloatByIndex(int index)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
							
							
						
					}
			 
				default :
					{
					
						return base.GetFloatByIndex(index);
						
					}
			}
			#endregion
		
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override void SetFloatByIndex(int index, float value)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
				
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
					}
					
					
				default :
					{
						base.SetFloatByIndex(index, value);
						break;
					}
					
			}
			#endregion
			
			
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override double GetDoubleByIndex(int index)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
							
							
						
					}
			 
				default :
					{
					
						return base.GetDoubleByIndex(index);
						
					}
			}
			#endregion
		
		}
		
		
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		public override void SetDoubleByIndex(int index, double value)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
				
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
					}
					
					
				default :
					{
						base.SetDoubleByIndex(index, value);
						break;
					}
					
			}
			#endregion
			
			
		}
		
		
		/// <summary>
		/// The enum setter is protected rather than public, but it rejects position 0 in the same
		/// way as the public typed setters.
		/// </summary>
		[Obfuscation(Exclude=true,ApplyToMembers=true)]
		protected override void SetApiEnumByIndex(int index, global::SelviZa.ApiFramework.Core.ApiEnum value)
		{
		
			#region Switch index
			switch(index)
			{
				
				case 0 :
				
					{
						throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
					}
					
					
				default :
					{
						base.SetApiEnumByIndex(index, value);
						break;
					}
					
			}
			#endregion
			
			
		}
		
		#region Indexes
		
		/// <summary>
		/// Returns the one static table, so every instance shares the same name-to-position lookup
		/// instead of building its own.
		/// </summary>
		protected override Hashtable Indexes
		{
			get
			{
			
				return _Indexes;
				
			}
			
		}
		
		private static readonly global::SelviZa.ApiFramework.Core.TypeInfo _DefaultTypeInfo;
		private static readonly Hashtable _Indexes;
		

		
		static NVNotFilter() 
		{
		
			// Runs once per type before first use; the default constructor later clones this value
			// for each new instance.
			_DefaultTypeInfo = global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVNotFilter));
			
			
			_Indexes = new Hashtable();
			// Positions come from the order of the Fields list, so reordering the fields in the
			// type info changes every stored position.
			for(int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
			{
				
				// Maps each field name to its position; if Fields[0].Name is "Filter", the table
				// gets Filter → 0. A repeated name overwrites the earlier entry, leaving the last
				// position.
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
				
			}
			
			
			
		}
		
		
		#endregion
		
		#region Cloneable Members
		
		public override object Clone()
		{
		
		
			// The base clone is taken first so that the inherited state is copied before this
			// class's own field is replaced.
			NVNotFilter result = (NVNotFilter)base.Clone();
			
			// Gives the copy its own clone of the nested filter, so changing the copy's filter
			// cannot alter the original; a null filter stays null.
			result._Filter = (NVFilter)((this._Filter != null)?(this._Filter.Clone()):null);
			
			
			return result;
			
		}
		
		#endregion  #region Cloneable Members
		
		
		#region SerializeFields
		
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
		
			// The base fields are written first, and DeserializeFields reads them back in the same
			// order.
			base.SerializeFields(info, context);
			
			// The "Filter" key must match the key used in DeserializeFields, or the stored filter
			// cannot be read back.
			info.AddValue("Filter", _Filter);
			
		}
		
		#endregion
		
		
		#region DeserializeFields
		
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
		
			base.DeserializeFields(info, context);
			
			
			// GetValue throws SerializationException when the key is absent, so data written
			// without the "Filter" entry cannot be restored by this method.
			_Filter = (NVFilter)info.GetValue("Filter",typeof(NVFilter));
			
		}
		#endregion
		
		
		
		
	}
}
