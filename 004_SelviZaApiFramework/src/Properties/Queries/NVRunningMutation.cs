/*
 * Holds two named values, a mutator and a progress monitor, in a record whose fields can be
 * reached by name or by position. A static table is built once from the type description and maps
 * each field name to its position. The base class uses that table through Indexes. Index 0 is the
 * mutator and index 1 is the monitor. The generic object accessors read and write both fields,
 * every typed primitive accessor rejects them, and any other index goes to the base class.
 * Serialization handles the base class fields first, then both fields under their names.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;


namespace SelviZa.ApiFramework.Properties.Queries
{
	[System.Serializable]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.RunningMutation", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx")]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NVRunningMutation : NVNamedValues
	{
		#region variables

		/// <summary>
		/// Shared description of this type. The static constructor reads its field list, and the
		/// parameterless constructor gives each instance a clone of it.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRunningMutation));
		private static readonly Hashtable _Indexes;
			
		private IVUniformMutator _Mutator;
		private IVProgressMonitor _Monitor;

		#endregion

		#region constructors and destructor
			
		
		/// <summary>
		/// Maps each field name to its place in the description's field list. For example, the
		/// field listed second maps to 1, which has to agree with the case numbers in the accessors
		/// below and with the second argument of each Field attribute.
		/// </summary>
		static NVRunningMutation()
		{
			_Indexes = new Hashtable();
			for (int i=0; i<_DefaultTypeInfo.Fields.Count; i++) 
			{
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}
		
		/// <summary>
		/// Each instance gets its own copy of the shared description rather than the shared object
		/// itself.
		/// </summary>
		public NVRunningMutation() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) {}
		public NVRunningMutation(TypeInfo typeInfo) : this(typeInfo, false) {}
		/// <summary>
		/// Both public constructors end here, so every instance is built through the same base
		/// call.
		/// </summary>
		protected NVRunningMutation(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {}
		
			
		#endregion
        
		#region override NVNamedValues
			
		/// <summary>
		/// Returns the one table shared by all instances, not a map per instance.
		/// </summary>
		protected override Hashtable Indexes 
		{
			get 
			{
				return _Indexes;
			}
		}

		#endregion

        #region properties

		[Field("Mutator", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformRemotableMutator", false)]
		public IVUniformMutator Mutator
		{
			get
			{
				return _Mutator;
			}

			set
			{
				_Mutator = value;
			}
		}

		[Field("Monitor", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ProgressMonitor", false)]
		public IVProgressMonitor Monitor
		{
			get
			{
				return _Monitor;
			}

			set
			{
				_Monitor = value;
			}
		}

		#endregion

		#region Get/SetValue for fields

		/// <summary>
		/// Reads by position: 0 gives the mutator, 1 gives the monitor, and any other index is
		/// answered by the base class.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			switch (index)
			{
				case 0:
					return Mutator;
				case 1:
					return Monitor;
			}
			return base.GetValueByIndex(index);
		}

		/// <summary>
		/// Writes by position with a cast. A value of the wrong type for index 0 or 1 throws
		/// InvalidCastException before the field changes, while a null passes the cast and clears
		/// the field.
		/// </summary>
		public override void SetValueByIndex(int index, object value)
		{
			switch (index)
			{
				case 0:
					Mutator = (IVUniformMutator)value;
					break;
				case 1:
					Monitor = (IVProgressMonitor)value;
					break;
				default:
					base.SetValueByIndex(index, value);
					break;
			}
		}
        
		/// <summary>
		/// Neither field is a boolean, so reading either as one throws the exception built by
		/// NoSuchValue. The char, byte, short, int, long, float and double getters below follow the
		/// same pattern.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
			}
			return base.GetBooleanByIndex(index);
		}


		/// <summary>
		/// Setting index 0 or 1 from a boolean throws the exception built by InvalidCast, and the
		/// other typed setters below do the same. Other indexes reach the base class.
		/// </summary>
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
					break;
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
			}
			return base.GetCharByIndex(index);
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
					break;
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
			}
			return base.GetByteByIndex(index);
		}


		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetByteByIndex(index, value);
					break;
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
			}
			return base.GetShortByIndex(index);
		}


		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetShortByIndex(index, value);
					break;
			}
		}
        
		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
			}
			return base.GetIntByIndex(index);
		}


		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetIntByIndex(index, value);
					break;
			}
		}
        
		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
			}
			return base.GetLongByIndex(index);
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
					break;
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
			}
			return base.GetFloatByIndex(index);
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
					break;
			}
		}
        
		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
			}
			return base.GetDoubleByIndex(index);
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
					break;
			}
		}
        		
		/// <summary>
		/// Enum values are rejected for both fields in the same way as primitives.
		/// </summary>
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
					break;
			}
		}


		#endregion
		
		#region implement ICloneable, ISerializable

        /// <summary>
        /// Callers must hold the serialization formatter permission, which is checked when the call
        /// is linked. Base fields are written before the two fields here.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);
			info.AddValue("Mutator", _Mutator);
			info.AddValue("Monitor", _Monitor);
		}
        
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			// The names must match those written in SerializeFields, and the order of reading
			// follows the order of writing: base first, then mutator, then monitor.
			_Mutator = (IVUniformMutator)info.GetValue("Mutator", typeof(IVUniformMutator));
			_Monitor = (IVProgressMonitor)info.GetValue("Monitor", typeof(IVProgressMonitor));
		}

		/// <summary>
		/// Copying is left entirely to the base class, and nothing is added to the copy here.
		/// </summary>
		public override object Clone()
		{
			NVRunningMutation result = (NVRunningMutation)base.Clone();
			return result;
		}

		#endregion

	}
}
