/*
 * Defines a named-values survey segment type whose own field, Points, is a list of identifiers at
 * field index 0. The index-based accessors handle index 0 here and pass every other index to
 * NVSurveySegment. A static table maps each field name in the default type info to its position,
 * and Indexes hands that one table to every instance. Typed accessors reject index 0 because the
 * field holds a list, not a scalar. Cloning and the serialization hooks carry Points alongside the
 * base fields, the latter under the key "Points".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;

using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Mesh;

namespace SelviZa.Surveys
{
	#region LinearSegmentEx
	[TypeInfo(@"SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.LinearSegment", TypeCategory.NamedValues, @"SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.SurveySegmentEx")]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Serializable]
	public class NVLinearSegment : NVSurveySegment
	{
		#region TypeInfo
		/// <summary>
		/// Built from this class's attributes. The static constructor reads its field list, and the
		/// default constructor clones it.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLinearSegment));
		#endregion
		
		#region Static Accessors

		/// <summary>
		/// Maps a field name to its field index. It is filled once in the static constructor and
		/// returned by Indexes, so all instances of this class share one table.
		/// </summary>
		private static readonly Hashtable _Indexes = new Hashtable();

		static NVLinearSegment()
		{
			for ( int i = 0; i < _DefaultTypeInfo.Fields.Count; i++ )
			{
				// The value is the field's position in the default type info. For Points it must
				// agree with the 0 used in the switch statements below.
				_Indexes[ _DefaultTypeInfo.Fields[ i ].Name ] = i;
			}
		}

		#endregion
		#region Construction
		protected override Hashtable Indexes
		{
			get
			{
				return _Indexes;
			}
		}

		/// <summary>
		/// Clones the shared default type info, so the instance never holds the static object
		/// itself.
		/// </summary>
		public NVLinearSegment()
			: this((TypeInfo)_DefaultTypeInfo.Clone(), false)
		{
		}

		public NVLinearSegment(TypeInfo typeInfo)
			: this(typeInfo, false)
		{
		}
		
		protected NVLinearSegment(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
		}

		#endregion

		#region Accessors
		/// <summary>
		/// Backing store for Points. It is null until set; Clone keeps a null as null, and
		/// SerializeFields writes it as is.
		/// </summary>
		private IList<Identifier> _Points;
		[Field("Points", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier >", false)]
		public IList<Identifier> Points
		{
			get { return _Points; }
			set { _Points = value; }
		}
	
		#endregion
		#region Untyped Accessors
		/// <summary>
		/// Index 0 is Points. Any other index, including out-of-range ones, is resolved by the base
		/// class.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			switch(index)
			{
			case 0:
				return Points;
			default:
				return base.GetValueByIndex(index);
			}
		}
		
		public override void SetValueByIndex(int index, object value)
		{
			switch(index)
			{
			case 0:
				// The cast throws InvalidCastException for a value that is not an
				// IList<Identifier>. A null passes the cast and clears Points.
				Points = (IList<Identifier>)value;
				break;
			default:
				base.SetValueByIndex(index, value);
				break;
			}
		}

		#endregion
		#region Typed Accessors
	
		/// <summary>
		/// Points is a list, so each scalar getter reports NoSuchValue for index 0 and each scalar
		/// setter throws InvalidCast. The remaining typed overrides below follow the same pattern.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetBooleanByIndex(index);
			}
		}
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetBooleanByIndex(index, value);
				break;
			}
		}
		public override char GetCharByIndex(int index)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetCharByIndex(index);
			}
		}
		public override void SetCharByIndex(int index, char value)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetCharByIndex(index, value);
				break;
			}
		}
		public override byte GetByteByIndex(int index)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetByteByIndex(index);
			}
		}
		public override void SetByteByIndex(int index, byte value)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetByteByIndex(index, value);
				break;
			}
		}
		public override short GetShortByIndex(int index)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetShortByIndex(index);
			}
		}
		public override void SetShortByIndex(int index, short value)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetShortByIndex(index, value);
				break;
			}
		}
		public override int GetIntByIndex(int index)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetIntByIndex(index);
			}
		}
		public override void SetIntByIndex(int index, int value)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetIntByIndex(index, value);
				break;
			}
		}
		public override long GetLongByIndex(int index)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetLongByIndex(index);
			}
		}
		public override void SetLongByIndex(int index, long value)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetLongByIndex(index, value);
				break;
			}
		}
		public override float GetFloatByIndex(int index)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetFloatByIndex(index);
			}
		}
		public override void SetFloatByIndex(int index, float value)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetFloatByIndex(index, value);
				break;
			}
		}
		public override double GetDoubleByIndex(int index)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.NoSuchValue();
			default:
				return base.GetDoubleByIndex(index);
			}
		}
		public override void SetDoubleByIndex(int index, double value)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetDoubleByIndex(index, value);
				break;
			}
		}

		/// <summary>
		/// Enum values cannot be stored in Points either, so index 0 throws here too.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, SelviZa.ApiFramework.Core.ApiEnum value)
		{
			switch(index)
			{
			case 0:
				throw NVNamedValues.InvalidCast();
			default:
				base.SetApiEnumByIndex(index, value);
				break;
			}
		}
	
		#endregion
		#region Cloneable
		public override object Clone()
		{
			NVLinearSegment clone = (NVLinearSegment)base.Clone();
			// Points is passed through ObjectUtilities.Clone rather than assigned directly, and a
			// null list stays null.
			clone._Points = (IList<Identifier>)(this._Points != null ? ObjectUtilities.Clone(_Points) : null);
			return clone;
		}
		#endregion
		#region Serialization
#pragma warning disable 672 
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
#pragma warning restore 672 
		{
			base.SerializeFields(info, context);
			// Written under the key "Points", which DeserializeFields reads back with the same key
			// and type.
			info.AddValue("Points", _Points);
		}
#pragma warning disable 672 
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
			public override void DeserializeFields(SerializationInfo info, StreamingContext context)
#pragma warning restore 672 
		{
			base.DeserializeFields(info, context);
			// Base fields are read first, matching the write order in SerializeFields.
			_Points = (IList<Identifier>)info.GetValue("Points", typeof(IList<Identifier>));
		}
		#endregion
	}
	#endregion
}
