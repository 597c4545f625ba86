/*
 * Holds an NVPosedImageSensor under the field name PosedSensor and a list of IRRgbImage under
 * Images, exposed both through typed properties and through the base class's index-based
 * accessors. A static constructor builds one shared TypeInfo and a name-to-index Hashtable, which
 * every instance returns from Indexes. Index 0 means PosedSensor and index 1 means Images in every
 * switch below, so the TypeInfo field order must match those positions. Only GetValueByIndex and
 * SetValueByIndex accept these two fields, every primitive-typed accessor throws for them, and
 * other indexes go to the base class. Clone copies the sensor and the list, and serialization
 * stores both by field name after the base data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;

namespace SelviZa.Cyclone
{
	/// <summary>
	/// NVPosedImages is a structure containing a NVPosedImageSensor and an IList of IRRgbImage. All images are taken with
	/// the same NVPosedImageSensor.
	/// </summary>
	[Serializable] // ApiNet
	[TypeInfoAttribute("SelviZa.Cyclone:com.SelviZa.Cyclone.PosedImages", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")] // ApiNet
	[Obfuscation(Exclude=true, ApplyToMembers=true)] // ApiNet
	public class NVPosedImages : NVElementaryNamedValues // ApiNet
	{
		#region static construction

		/// <summary>
		/// Runs once before the type is first used, so the TypeInfo and index table are built a
		/// single time for all instances.
		/// </summary>
		static NVPosedImages()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPosedImages));

            _Indexes = new Hashtable();
            // Maps each field name to its position in the TypeInfo field list, for example
            // PosedSensor first and Images second gives PosedSensor to 0 and Images to 1, as the
            // switch cases expect; if a name appeared twice, its last position would win.
            for (int iIdx = 0; iIdx < _DefaultTypeInfo.Fields.Count; ++iIdx) {
                _Indexes[_DefaultTypeInfo.Fields[iIdx].Name] = iIdx;
        }
        }
        
        /// <summary>
        /// Return the hashtable with the indexes
        /// </summary>
        protected override Hashtable Indexes {
            // Returns the single static table, so every instance resolves names through the same
            // mapping.
            get {
                return _Indexes;
            }
		}

        /// <summary>
        /// Create a new NVPosedImages fully initialized with default values
        /// </summary>
        public NVPosedImages() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) 
        {
        }

        /// <summary>
        /// Create a new NVPosedImages from the provided TypeInfo
        /// </summary>
        /// <param name="typeInfo"></param>
        public NVPosedImages(TypeInfo typeInfo) : this(typeInfo, false) 
		{
        }

		/// <summary>
		/// Both public constructors end here; the parameterless one hands the base a clone of the
		/// shared TypeInfo instead of the shared object.
		/// </summary>
		protected NVPosedImages(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
		}

		#endregion

		#region member accessors

		/// <summary>
		/// Declares PosedSensor at position 0; this number must stay equal to case 0 in the
		/// index-based methods.
		/// </summary>
		[FieldAttribute("PosedSensor", 0, "SelviZa.Cyclone:com.SelviZa.Cyclone.PosedImageSensor", false)] // ApiNet
		public NVPosedImageSensor PosedSensor 
		{
			get {
				return _PosedSensor;
			}
			set {
				_PosedSensor = value;
			}
		}
		/// <summary>
		/// Declares Images at position 1, with a type name describing a list of RgbImage values.
		/// </summary>
		[FieldAttribute("Images", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< SelviZa.Cyclone:com.SelviZa.Cyclone.RgbImage >", false)] // ApiNet
		public IList<IRRgbImage> Images 
		{
			// Returns the stored list itself, so a caller that adds or removes images changes this
			// object's contents directly.
			get {
				return _Images;
			}
			// Keeps the caller's list reference without copying it, so later changes the caller
			// makes to that list are visible here; null is accepted.
			set {
				_Images = value;
			}
		}

		#endregion

		#region Indexers by names

		#region Setters

		/// <summary>
		/// Returns the stored references boxed as object, not copies; any index other than 0 or 1
		/// is passed to the base class.
		/// </summary>
		public override object GetValueByIndex(int index) 
		{
			switch (index) {
				case 0:
					return PosedSensor;
				case 1:
					return Images;
				default:
					return base.GetValueByIndex(index);
			}
		}

		public override void SetValueByIndex(int index, Object value) 
		{
			switch (index) {
				case 0:
					PosedSensor = (NVPosedImageSensor)value;
					break;
				case 1:
					// The cast accepts any object that implements IList<IRRgbImage> or null, and
					// throws InvalidCastException for anything else, such as a non-generic list.
					Images = (IList<IRRgbImage>)value;
					break;
				default:
					base.SetValueByIndex(index, value);
					break;
			}
		}
		#endregion
		#region Strict typed getter

		/// <summary>
		/// Neither field is a Boolean, so indexes 0 and 1 throw the exception from
		/// NVNamedValues.NoSuchValue; the remaining typed getters below follow the same pattern.
		/// </summary>
		public override Boolean GetBooleanByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetBooleanByIndex(index);
			}
		}

		/// <summary>
		/// Primitive writes into either field are refused with the exception from
		/// NVNamedValues.InvalidCast; every typed setter below repeats this.
		/// </summary>
		public override void SetBooleanByIndex(int index, Boolean value) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetBooleanByIndex(index, value);
					break;
			}
		}

		public override char GetCharByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetCharByIndex(index);
			}
		}

		public override void SetCharByIndex(int index, char value) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetCharByIndex(index, value);
					break;
			}
		}

		public override Byte GetByteByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetByteByIndex(index);
			}
		}

		public override void SetByteByIndex(int index, Byte value) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetByteByIndex(index, value);
					break;
			}
		}

		public override Int16 GetShortByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetShortByIndex(index);
			}
		}

		public override void SetShortByIndex(int index, Int16 value) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetShortByIndex(index, value);
					break;
			}
		}

		public override Int32 GetIntByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetIntByIndex(index);
			}
		}

		public override void SetIntByIndex(int index, Int32 value) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetIntByIndex(index, value);
					break;
			}
		}

		public override Int64 GetLongByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetLongByIndex(index);
			}
		}

		public override void SetLongByIndex(int index, Int64 value) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetLongByIndex(index, value);
					break;
			}
		}

		public override float GetFloatByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetFloatByIndex(index);
			}
		}

		public override void SetFloatByIndex(int index, float value) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetFloatByIndex(index, value);
					break;
			}
		}

		public override Double GetDoubleByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetDoubleByIndex(index);
			}
		}

		public override void SetDoubleByIndex(int index, Double value) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetDoubleByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// ApiEnum values are refused for both fields too; being protected, this override is
		/// reachable only from this class hierarchy.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value) 
		{
			switch (index) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetApiEnumByIndex(index, value);
					break;
			}
		}

		#endregion

		#endregion

		#region ICloneable implementation

		public override object Clone() 
		{
			// Starts from the base clone cast back to this type; its two fields are overwritten on
			// the next two lines.
			NVPosedImages clone = (NVPosedImages)base.Clone();
			// The sensor is replaced by the result of its own Clone, which also clones that
			// sensor's Camera and Pose; a null sensor stays null.
			clone._PosedSensor = _PosedSensor == null ? null : (NVPosedImageSensor)_PosedSensor.Clone();
			// The list goes through ObjectUtilities.Clone and is cast back to IList<IRRgbImage>,
			// so a result of another type would throw InvalidCastException; a null list stays
			// null.
			clone._Images = _Images == null ? null : (IList<IRRgbImage>)ObjectUtilities.Clone(_Images);
			return clone;
		}

		#endregion
        
        #region ISerializable implementation

        /// <summary>
        /// The LinkDemand lets only direct callers holding the SerializationFormatter permission
        /// link to this method.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context) 
		{
			// Base data is written before this class's fields, and DeserializeFields reads it in
			// the same order; the keys must match in both methods.
			base.SerializeFields(info, context);
			info.AddValue("PosedSensor", _PosedSensor);
			info.AddValue("Images", _Images);
		}

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context) 
		{
			base.DeserializeFields(info, context);
			// SerializationInfo.GetValue throws if the key is absent, and the cast throws
			// InvalidCastException if the stored value has another type.
			_PosedSensor = (NVPosedImageSensor)info.GetValue("PosedSensor", typeof(NVPosedImageSensor));
			_Images = (IList<IRRgbImage>)info.GetValue("Images", typeof(IList<IRRgbImage>));
		}

		#endregion

		#region private members

		/// <summary>
		/// Assigned only in the static constructor and shared by all instances.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		private static readonly Hashtable _Indexes;

		/// <summary>
		/// Both fields stay null after construction until a setter, SetValueByIndex or
		/// DeserializeFields assigns them.
		/// </summary>
		NVPosedImageSensor _PosedSensor;
		IList<IRRgbImage> _Images;

		#endregion
	}
}
