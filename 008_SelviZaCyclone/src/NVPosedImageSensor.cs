/*
 * Holds an NVImageSensor under the field name Camera and an NVTransform under Pose, reachable both
 * through typed properties and through the base class's index-based accessors. A static
 * constructor builds one shared TypeInfo and a name-to-index Hashtable, which every instance
 * returns from Indexes. Index 0 means Camera and index 1 means Pose in every switch below, so the
 * TypeInfo field order must agree with those positions. GetValueByIndex and SetValueByIndex handle
 * both fields, every primitive-typed accessor refuses them by throwing, and any other index goes
 * to the base class. Clone copies both fields through their own Clone, and serialization writes
 * and reads them by field name after the base class's data.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;

namespace SelviZa.Cyclone
{
	/// <summary>
	/// NVPosedImageSensor represents a structure containing an ImageSensor and a pose. All associated images are taken with
	/// this camera and pose.
	/// </summary>
	[Serializable] // ApiNet
	[TypeInfoAttribute("SelviZa.Cyclone:com.SelviZa.Cyclone.PosedImageSensor", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")] // ApiNet
	[Obfuscation(Exclude=true, ApplyToMembers=true)] // ApiNet
	public class NVPosedImageSensor : NVElementaryNamedValues // ApiNet
	{
		#region static construction

		/// <summary>
		/// Runs once, before the type is first used, so every instance sees the same TypeInfo and
		/// index table.
		/// </summary>
		static NVPosedImageSensor()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPosedImageSensor));

            _Indexes = new Hashtable();
            // Maps each field name to its position in the TypeInfo field list, for example Camera
            // first and Pose second gives Camera to 0 and Pose to 1, matching the switch cases
            // below; if a name appeared twice, only its last position would be kept.
            for (int iIdx = 0; iIdx < _DefaultTypeInfo.Fields.Count; ++iIdx) {
                _Indexes[_DefaultTypeInfo.Fields[iIdx].Name] = iIdx;
        }
        }
        
        /// <summary>
        /// Return the hashtable with the indexes
        /// </summary>
        protected override Hashtable Indexes {
            // Returns the one static table rather than a per-instance copy, so a change made to it
            // through any instance affects all of them.
            get {
                return _Indexes;
            }
		}

        /// <summary>
        /// Create a new NVPosedImageSensor fully initialized with default values
        /// </summary>
        public NVPosedImageSensor() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) 
        {
        }

        /// <summary>
        /// Create a new NVPosedImageSensor from the provided TypeInfo
        /// </summary>
        /// <param name="typeInfo"></param>
        public NVPosedImageSensor(TypeInfo typeInfo) : this(typeInfo, false) 
		{
        }

		/// <summary>
		/// Both public constructors end here; the parameterless one passes a clone of the shared
		/// TypeInfo rather than the shared object itself.
		/// </summary>
		protected NVPosedImageSensor(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
		}

		#endregion

		#region member accessors

		/// <summary>
		/// Declares the field Camera at position 0 with its type name; this position must stay
		/// equal to case 0 in the index-based methods.
		/// </summary>
		[FieldAttribute("Camera", 0, "SelviZa.Cyclone:com.SelviZa.Cyclone.ImageSensor", false)] // ApiNet
		public NVImageSensor Camera 
		{
			get {
				return _Camera;
			}
			// Stores the reference as given, with no copy and no null check; Clone and
			// SerializeFields both accept a null Camera.
			set {
				_Camera = value;
			}
		}
		/// <summary>
		/// Declares Pose at position 1, matching case 1 in the index-based methods.
		/// </summary>
		[FieldAttribute("Pose", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Transform", false)] // ApiNet
		public NVTransform Pose 
		{
			get {
				return _Pose;
			}
			set {
				_Pose = value;
			}
		}

		#endregion

		#region Indexers by names

		#region Setters

		/// <summary>
		/// Returns the stored reference boxed as object, not a copy; any index other than 0 or 1 is
		/// passed to the base class.
		/// </summary>
		public override object GetValueByIndex(int index) 
		{
			switch (index) {
				case 0:
					return Camera;
				case 1:
					return Pose;
				default:
					return base.GetValueByIndex(index);
			}
		}

		public override void SetValueByIndex(int index, Object value) 
		{
			switch (index) {
				case 0:
					// The cast throws InvalidCastException for a value of another type, while null
					// passes the cast and clears the field.
					Camera = (NVImageSensor)value;
					break;
				case 1:
					Pose = (NVTransform)value;
					break;
				default:
					base.SetValueByIndex(index, value);
					break;
			}
		}
		#endregion
		#region Strict typed getter

		/// <summary>
		/// Neither field holds a Boolean, so indexes 0 and 1 throw the exception built by
		/// NVNamedValues.NoSuchValue; the char, byte, short, int, long, float and double getters
		/// below follow the same pattern.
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
		/// Writing a primitive into either field is refused with the exception built by
		/// NVNamedValues.InvalidCast; the other typed setters below repeat this.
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
		/// ApiEnum values are refused for both fields as well; this override is protected, so only
		/// this class hierarchy can call it.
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
			// Starts from the base clone cast back to this type; the two fields it carries are
			// then overwritten.
			NVPosedImageSensor clone = (NVPosedImageSensor)base.Clone();
			// Each field is replaced by the result of its own Clone call instead of keeping the
			// original reference; a null field stays null.
			clone._Camera = _Camera == null ? null : (NVImageSensor)_Camera.Clone();
			clone._Pose = _Pose == null ? null : (NVTransform)_Pose.Clone();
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
			// Base data is written first, and DeserializeFields reads it first too; the keys
			// Camera and Pose must be spelled the same in both methods.
			base.SerializeFields(info, context);
			info.AddValue("Camera", _Camera);
			info.AddValue("Pose", _Pose);
		}

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context) 
		{
			base.DeserializeFields(info, context);
			// SerializationInfo.GetValue throws if the key is missing, and the result is cast to
			// the field type, so a stored value of another type throws InvalidCastException.
			_Camera = (NVImageSensor)info.GetValue("Camera", typeof(NVImageSensor));
			_Pose = (NVTransform)info.GetValue("Pose", typeof(NVTransform));
		}

		#endregion

		#region private members

		/// <summary>
		/// Set only in the static constructor and shared by every instance.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		private static readonly Hashtable _Indexes;

		/// <summary>
		/// Left null by the constructors until a property setter, SetValueByIndex or
		/// DeserializeFields assigns it.
		/// </summary>
		NVImageSensor _Camera;
		NVTransform _Pose;

		#endregion
	}
}
