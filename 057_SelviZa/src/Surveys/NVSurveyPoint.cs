/*
 * Holds one survey point record (a 3D position, an identifier, a collection of feature type
 * identifiers and a comment string) behind a named-values interface that reads and writes fields
 * by numeric index. A static constructor builds a name-to-index table once from the type's field
 * metadata, and the base class reaches it through the Indexes property. The object accessors
 * switch on indexes 0 to 3 and pass every other index to the base class. The typed primitive
 * accessors reject all four fields, because none of them holds a primitive. Clone copies the
 * position and the feature type collection, and the serialization methods write and read the four
 * fields by name after the base class fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.Surveys
{
    /// <summary>
    ///  NVNamedValuesEx class immplementation for struct SurveyPoint
    /// </summary>
    [Serializable]
    [TypeInfo("SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.SurveyPoint", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class NVSurveyPoint : NVElementaryNamedValues
    {
        /// <summary>
        /// Metadata resolved once for this type; the parameterless constructor clones it so each
        /// default instance works on its own copy rather than this shared one.
        /// </summary>
        private static readonly TypeInfo _DefaultTypeInfo;
        /// <summary>
        /// Maps each field name to its position in _DefaultTypeInfo.Fields; one table is shared by
        /// every instance, including those built with a different TypeInfo.
        /// </summary>
        private static readonly Hashtable _Indexes;
        private NVDouble3D _Position;
        private Identifier _Id;
        private ICollection<Identifier> _FeatureTypeIds;
        private string _Comments;
        static NVSurveyPoint()
        {
            // Must be assigned before the loop below, which reads its Fields list to fill the
            // index table.
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVSurveyPoint));
            _Indexes = new Hashtable();
            // Example: if Fields lists Position, Id, FeatureTypeIds, Comments in that order, the
            // table maps "Position" to 0 and "Comments" to 3, the same numbers the switch
            // statements below use.
            for (int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i)
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
        }
        /// <summary>
		/// Returns the mapping between field names and field indexes
		/// </summary>
        protected override Hashtable Indexes
        {
            // Returns the static table built from the default metadata, whatever TypeInfo this
            // instance was constructed with.
            get { return _Indexes; }
        }

    	/// <summary>
        /// Creates NVSurveyPoint with the default TypeInfo
        /// </summary>
        public NVSurveyPoint() :
            this((TypeInfo)_DefaultTypeInfo.Clone())
        {
        }

        /// <summary>
        /// Creates NVSurveyPoint with the specified TypeInfo.
        /// </summary>
        /// <param name="typeInfo">TypeInfo that describes the fields.</param>
        public NVSurveyPoint(TypeInfo typeInfo) :
            this(typeInfo, false)
        {
        }

        /// <summary>
        /// Passes true to the base constructor whatever fromSubclass holds, so the flag has no
        /// effect here.
        /// </summary>
        protected NVSurveyPoint(TypeInfo typeInfo, bool fromSubclass) :
            base(typeInfo, true)
        {
        }

        #region Public property accessors

        /// <summary>
        /// Gets/sets FieldInfo.Name == Position
        /// </summary>
        [Field("Position", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
        public NVDouble3D Position
        {
            // Returns and stores the reference as given, so a caller who keeps the NVDouble3D
            // shares it with this object until Clone makes a separate copy.
            get  { return _Position; }
            set  {  _Position = value; }
        }
        /// <summary>
        /// Gets/sets FieldInfo.Name == Id
        /// </summary>
        [Field("Id", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", false)]
        public Identifier Id
        {
            get  { return _Id; }
            set  {  _Id = value; }
        }
        /// <summary>
        /// Gets/sets FieldInfo.Name == FeatureTypeIds
        /// </summary>
        [Field("FeatureTypeIds", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier >", false)]
        public ICollection<Identifier> FeatureTypeIds
        {
            // Stores the caller's collection itself; later changes the caller makes to it show
            // through this property.
            get  { return _FeatureTypeIds; }
            set  {  _FeatureTypeIds = value; }
        }
        /// <summary>
        /// Gets/sets FieldInfo.Name == Comments
        /// </summary>
        [Field("Comments", 3, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.String", true)]
        public String Comments
        {
            get  { return _Comments; }
            set  {  _Comments = value; }
        }
        #endregion

        #region Untyped field accessors

		/// <summary>
		/// Gets value of the field identified by its field index
		/// </summary>
		/// <param name="index">The field index. Must be a non-negative value less than the field count</param>
		/// <returns>A language native object containing the value of the specified field</returns>
        public override object GetValueByIndex(int index)
        {
        	// Cases 0 to 3 follow the order numbers in the Field attributes above; any other
        	// index, including negative or too large ones, is left to the base class to handle.
        	switch (index)
            {
                case 0: return this.Position;
                case 1: return this.Id;
                case 2: return this.FeatureTypeIds;
                case 3: return this.Comments;

        		default: return base.GetValueByIndex(index);
    		}
		}

		/// <summary>
		/// Sets value of the field identified by its field index
		/// </summary>
		/// <param name="index">The field index. Must be a non-negative value less than the field count</param>
        /// <param name="value">A language native object containing the value to assign to the specified field</param>
        public override void SetValueByIndex(int index, object value)
        {
        	switch (index)
            {
                // Each cast throws InvalidCastException when the value has the wrong runtime type;
                // the reference-typed fields Position, FeatureTypeIds and Comments also accept
                // null.
                case 0: this.Position = (NVDouble3D) value; break;
                case 1: this.Id = (Identifier) value; break;
                case 2: this.FeatureTypeIds = (ICollection<Identifier>) value; break;
                case 3: this.Comments = (string) value; break;

        		default: base.SetValueByIndex(index, value); break;
    		}
		}


        /// <summary>
        /// None of the four fields is a boolean, so reading any of them this way throws the
        /// exception NoSuchValue returns; the char, byte, short, int, long, float and double
        /// getters below follow the same pattern.
        /// </summary>
        public override bool GetBooleanByIndex(int index)
        {
        	switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();

        		default: return base.GetBooleanByIndex(index);
    		}
		}

        /// <summary>
        /// Writing a boolean into any of the four fields throws the exception InvalidCast returns
        /// rather than converting it; the other typed setters below behave the same way.
        /// </summary>
        public override void SetBooleanByIndex(int index, bool value)
        {
        	switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();

        		default: base.SetBooleanByIndex(index, value); break;
    		}
		}

        /// <summary>
        /// Same rule as the boolean getter: a char read of indexes 0 to 3 throws, and other indexes
        /// go to the base class.
        /// </summary>
        public override char GetCharByIndex(int index)
        {
        	switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();

        		default: return base.GetCharByIndex(index);
    		}
		}

        public override void SetCharByIndex(int index, char value)
        {
        	switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();

        		default: base.SetCharByIndex(index, value); break;
    		}
		}

        public override byte GetByteByIndex(int index)
        {
        	switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();

        		default: return base.GetByteByIndex(index);
    		}
		}

        public override void SetByteByIndex(int index, byte value)
        {
        	switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();

        		default: base.SetByteByIndex(index, value); break;
    		}
		}

        /// <summary>
        /// A short read of any of the four fields throws; indexes past 3 fall through to the base
        /// class.
        /// </summary>
        public override short GetShortByIndex(int index)
        {
        	switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();

        		default: return base.GetShortByIndex(index);
    		}
		}

        public override void SetShortByIndex(int index, short value)
        {
        	switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();

        		default: base.SetShortByIndex(index, value); break;
    		}
		}

        public override int GetIntByIndex(int index)
        {
        	switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();

        		default: return base.GetIntByIndex(index);
    		}
		}

        public override void SetIntByIndex(int index, int value)
        {
        	switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();

        		default: base.SetIntByIndex(index, value); break;
    		}
		}

        /// <summary>
        /// A long read of any of the four fields throws; indexes past 3 fall through to the base
        /// class.
        /// </summary>
        public override long GetLongByIndex(int index)
        {
        	switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();

        		default: return base.GetLongByIndex(index);
    		}
		}

        public override void SetLongByIndex(int index, long value)
        {
        	switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();

        		default: base.SetLongByIndex(index, value); break;
    		}
		}

        public override float GetFloatByIndex(int index)
        {
        	switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();

        		default: return base.GetFloatByIndex(index);
    		}
		}

        public override void SetFloatByIndex(int index, float value)
        {
        	switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();

        		default: base.SetFloatByIndex(index, value); break;
    		}
		}

        /// <summary>
        /// Even though Position holds coordinates, it is an NVDouble3D object, so a double read of
        /// index 0 throws like the others.
        /// </summary>
        public override double GetDoubleByIndex(int index)
        {
        	switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();

        		default: return base.GetDoubleByIndex(index);
    		}
		}

        public override void SetDoubleByIndex(int index, double value)
        {
        	switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();

        		default: base.SetDoubleByIndex(index, value); break;
    		}
		}

        /// <summary>
        /// Enum values are rejected for all four fields, as none of them holds an ApiEnum.
        /// </summary>
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
        	switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();

        		default: base.SetApiEnumByIndex(index, value); break;
    		}
		}

        #endregion

        #region Untyped struct accessors

        public override object Clone()
        {
            // The base class produces the copy, which is cast back to this type before its
            // reference fields are replaced.
            NVSurveyPoint nv = (NVSurveyPoint)base.Clone();
            // Gives the clone its own position object, so moving one point does not move the
            // other; a null position stays null.
            nv._Position = (NVDouble3D)(_Position != null ? (NVDouble3D)_Position.Clone() : null);
            // Copies the collection through the general object Clone helper and casts the result
            // back; Id and Comments keep whatever the base copy holds.
            nv._FeatureTypeIds = (ICollection<Identifier>)(_FeatureTypeIds != null ? ObjectUtilities.Clone((object)_FeatureTypeIds) : null);
            return nv;
        }

        /// <summary>
        /// LinkDemand checks only the immediate caller for the serialization formatter permission,
        /// at link time rather than on every call.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            // Base fields are written first, and DeserializeFields reads them first too; the four
            // names used here must match the ones read there exactly.
            base.SerializeFields(info, context);
			info.AddValue("Position", _Position);
			info.AddValue("Id", _Id);
			info.AddValue("FeatureTypeIds", _FeatureTypeIds);
			info.AddValue("Comments", _Comments);
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            base.DeserializeFields(info, context);
			// The value stored under each name must be castable to the type requested, or the cast
			// throws.
			_Position = (NVDouble3D)info.GetValue("Position", typeof(NVDouble3D));
			_Id = (Identifier)info.GetValue("Id", typeof(Identifier));
			// Requests the interface type, so whatever concrete collection was serialized is
			// returned and cast to ICollection<Identifier>.
			_FeatureTypeIds = (ICollection<Identifier>)info.GetValue("FeatureTypeIds", typeof(ICollection<Identifier>));
			// Read with GetString, which yields a string and allows a null comment to come back as
			// null.
			_Comments = info.GetString("Comments");
        }

        #endregion
    }
}
