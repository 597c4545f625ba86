#pragma warning disable 109
using System;
using System.Collections;
using System.Security.Permissions;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.Exceptions;
using SelviZa.ApiFramework.Core;

#pragma warning disable 109


namespace SelviZa.Surveys
{


///
///Represents a Line in a Survey. A Line mostly represents a feature of a file but is branched into several Segments having one common FeatureTypeId.
///

    [Serializable]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers = true)]
    [ApiFramework.Core.TypeInfoAttribute( "SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.SurveyLine", ApiFramework.Core.TypeCategory.NamedValues ,
"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	
	public class NVSurveyLine: NVElementaryNamedValues
	{
        private static readonly TypeInfo _DefaultTypeInfo;

        private static readonly Hashtable _Indexes;
	
        private Identifier _Id = default(Identifier);
        
        /// <summary>
        /// Id of the Line.
        /// </summary>
        [Field("Id", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", false)]
        public Identifier Id
		{
			get 
			{ 
				return _Id; 
			}
			set
			{ 
				_Id = value; 
			}
		}
		
        private string _Description = null;
        
        /// <summary>
        /// Custom description the client may provide for the Line.
        /// </summary>
        [Field("Description", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.String", true)]
        public string Description
		{
			get 
			{ 
				return _Description; 
			}
			set
			{ 
				_Description = value; 
			}
		}
		
        private Identifier _FeatureTypeId = default(Identifier);
        
        /// <summary>
        /// The id of the feature type the Line belongs to.
        /// </summary>
        [Field("FeatureTypeId", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", false)]
        public Identifier FeatureTypeId
		{
			get 
			{ 
				return _FeatureTypeId; 
			}
			set
			{ 
				_FeatureTypeId = value; 
			}
		}
		
        private IList<NVSurveySegment> _Segments = null;
        
        /// <summary>
        /// List of Segments  a Line consists of.
        /// </summary>
        [Field("Segments", 3, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.BoxedTypedNamedValues< SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.SurveySegment > >", false)]
        public IList<NVSurveySegment> Segments
		{
			get 
			{ 
				return _Segments; 
			}
			set
			{ 
				_Segments = value; 
			}
		}
		
        static NVSurveyLine()
        {
            #region Create DefaultTypeInfo
            // Built once per type from the Field attributes; every instance starts from a clone of
            // this, so editing it here would reach all later instances.
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVSurveyLine));
            #endregion Create DefaultTypeInfo
            #region Create Indexes
            // Maps each field name to its position in Fields. The switch cases below use 0 to 3
            // directly, so the order in Fields must match the Field attribute indexes or lookups
            // by name reach the wrong member.
            _Indexes = new Hashtable();
            // Runs once per type in the static constructor, so the table is shared and never
            // changes after load.
            for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
            {
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
            #endregion Create Indexes
        }
		
        
        [Obfuscation(Exclude = true)]
        protected override Hashtable Indexes
        {
            // Returns the shared static table, not a per-instance copy; callers must not change
            // it.
            get { return _Indexes; }
        }
        
        
		
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NVSurveyLine(): this((TypeInfo)_DefaultTypeInfo.Clone()) 
        { 
        } 
        
        /// <summary>
        /// Constructor taking a TypeInfo parameter. This constructor is used for deserialization by the connector.
        /// </summary>
        /// <param name="typeInfo">TypeInfo object to be used for this instance.</param>
        public NVSurveyLine(TypeInfo typeInfo)
        	:
        	this(typeInfo, false)
        {
        }
        
        /// <summary>
        /// Constructor taking a TypeInfo parameter. This constructor is used in cases where this constructor is called because
        /// a subclass is created. Used for deserialization by the connector.
        /// </summary>
        /// <param name="typeInfo">TypeInfo object to be used for this instance.</param>
        /// <param name="fromSubclass">true is the constructor is called because of a subclass creation.</param>
        protected NVSurveyLine(TypeInfo typeInfo, bool fromSubclass)
            : base(typeInfo, true)
        {
        }
        
		
        /// <summary>
        /// Returns a value by index. This method overrides GetValueByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <returns>Value of a member by index.</returns>
		
        public override object GetValueByIndex(int index)
        {
			// Indexes 0 to 3 are this record's own fields, matching the Field attributes Id=0,
			// Description=1, FeatureTypeId=2, Segments=3. Any other index goes to the base class,
			// which decides what happens for values outside its own range.
			switch (index)
			{
                case 0:
                    // Returns the stored value as is; an unset Id comes back as
                    // default(Identifier).
                    return Id;
                case 1:
                    return Description;
                case 2:
                    return FeatureTypeId;
                case 3:
                    // Returns the same list instance, not a copy, so changes through the result
                    // show up in this record.
                    return Segments;
				default: 
					// Adding a field here means adding a case with the same index in every
					// by-index method below and in SerializeFields and DeserializeFields.
					return base.GetValueByIndex(index);
			}
        }
		

        /// <summary>
        /// Sets a value by index. This method overrides SetValueByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <param name="value">Value to be set.</param>
		
        public override void SetValueByIndex(int index, object value)
        {
			// Each case casts the untyped value to the field's type, so a value of the wrong type
			// throws InvalidCastException before anything is stored.
			switch (index)
			{
				case 0: 
					Id = (Identifier)value;
				  	break;
				case 1: 
					// A null value passes the cast and leaves Description empty, which the Field
					// attribute marks as allowed.
					Description = (String)value;
				  	break;
				case 2: 
					FeatureTypeId = (Identifier)value;
				  	break;
				case 3: 
					// Stores the caller's list itself, so later edits to that list by the caller
					// change this record too.
					Segments = (IList<NVSurveySegment>)value;
				  	break;
				default: 
					// Indexes outside 0 to 3 are left to the base class.
					base.SetValueByIndex(index, value);
				 	break;
			}
        }
		

        /// <summary>
        /// Returns a boolean value by index. This method overrides GetBooleanByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <returns>Value from a member by index.</returns>
		
        public override bool GetBooleanByIndex(int index)
        {
			// None of this record's fields is a bool, so indexes 0 to 3 break out of the switch
			// and always end in NoSuchValue. Only other indexes reach the base class. The same
			// pattern is used in every typed getter below.
			switch (index)
			{
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
				default: 
					return base.GetBooleanByIndex(index);
			}
            // Reached only for indexes 0 to 3.
            throw NVNamedValues.NoSuchValue();
        }
		

        /// <summary>
        /// Sets a boolean value by index. This method overrides SetBooleanByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <param name="value">Value to be set.</param>
		
        public override void SetBooleanByIndex(int index, bool value)
        {
			// A bool can't be stored in any of fields 0 to 3, so those indexes end in InvalidCast
			// while others go to the base. Every typed setter below follows the same rule, and no
			// field value is changed before the throw.
			switch (index)
			{
                case 0:
					break;
                case 1:
					break;
                case 2:
					break;
                case 3:
					break;
				default: 
					base.SetBooleanByIndex(index, value);
				 	// Returns here so a valid base call doesn't fall through to the throw below.
				 	return;
			}
			// Reached only for indexes 0 to 3.
			throw NVNamedValues.InvalidCast();
        }
		

        /// <summary>
        /// Returns a character value by index. This method overrides GetCharByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <returns>Value from a member by index.</returns>
		
        public override char GetCharByIndex(int index)
        {
			switch (index)
			{
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
				default: 
					return base.GetCharByIndex(index);
			}
            throw NVNamedValues.NoSuchValue();
        }
		

        /// <summary>
        /// Sets a character value by index. This method overrides SetCharByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <param name="value">Value to be set.</param>
		
        public override void SetCharByIndex(int index, char value)
        {
			switch (index)
			{
                case 0:
					break;
                case 1:
					break;
                case 2:
					break;
                case 3:
					break;
				default: 
					base.SetCharByIndex(index, value);
				 	return;
			}
			throw NVNamedValues.InvalidCast();
        }
		

        /// <summary>
        /// Returns a unsigned byte value by index. This method overrides GetByteByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <returns>Value from a member by index.</returns>
		
        public override byte GetByteByIndex(int index)
        {
			switch (index)
			{
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
				default: 
					return base.GetByteByIndex(index);
			}
            throw NVNamedValues.NoSuchValue();
        }
		

        /// <summary>
        /// Sets a unsigned byte value by index. This method overrides SetByteByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <param name="value">Value to be set.</param>
		
        public override void SetByteByIndex(int index, byte value)
        {
			switch (index)
			{
                case 0:
					break;
                case 1:
					break;
                case 2:
					break;
                case 3:
					break;
				default: 
					base.SetByteByIndex(index, value);
				 	return;
			}
			throw NVNamedValues.InvalidCast();
        }
		

        /// <summary>
        /// Returns a short value by index. This method overrides GetShortByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <returns>Value from a member by index.</returns>
		
        public override short GetShortByIndex(int index)
        {
			switch (index)
			{
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
				default: 
					return base.GetShortByIndex(index);
			}
            throw NVNamedValues.NoSuchValue();
        }
		

        /// <summary>
        /// Sets a short value by index. This method overrides SetShortByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <param name="value">Value to be set.</param>
		
        public override void SetShortByIndex(int index, short value)
        {
			switch (index)
			{
                case 0:
					break;
                case 1:
					break;
                case 2:
					break;
                case 3:
					break;
				default: 
					base.SetShortByIndex(index, value);
				 	return;
			}
			throw NVNamedValues.InvalidCast();
        }
		

        /// <summary>
        /// Returns a int value by index. This method overrides GetIntByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <returns>Value from a member by index.</returns>
		
        public override int GetIntByIndex(int index)
        {
			switch (index)
			{
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
				default: 
					return base.GetIntByIndex(index);
			}
            throw NVNamedValues.NoSuchValue();
        }
		

        /// <summary>
        /// Sets a int value by index. This method overrides SetIntByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <param name="value">Value to be set.</param>
		
        public override void SetIntByIndex(int index, int value)
        {
			switch (index)
			{
                case 0:
					break;
                case 1:
					break;
                case 2:
					break;
                case 3:
					break;
				default: 
					base.SetIntByIndex(index, value);
				 	return;
			}
			throw NVNamedValues.InvalidCast();
        }
		

        /// <summary>
        /// Returns a long value by index. This method overrides GetLongByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <returns>Value from a member by index.</returns>
		
        public override long GetLongByIndex(int index)
        {
			switch (index)
			{
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
				default: 
					return base.GetLongByIndex(index);
			}
            throw NVNamedValues.NoSuchValue();
        }
		

        /// <summary>
        /// Sets a long value by index. This method overrides SetLongByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <param name="value">Value to be set.</param>
		
        public override void SetLongByIndex(int index, long value)
        {
			switch (index)
			{
                case 0:
					break;
                case 1:
					break;
                case 2:
					break;
                case 3:
					break;
				default: 
					base.SetLongByIndex(index, value);
				 	return;
			}
			throw NVNamedValues.InvalidCast();
        }
		

        /// <summary>
        /// Returns a float value by index. This method overrides GetFloatByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <returns>Value from a member by index.</returns>
		
        public override float GetFloatByIndex(int index)
        {
			switch (index)
			{
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
				default: 
					return base.GetFloatByIndex(index);
			}
            throw NVNamedValues.NoSuchValue();
        }
		

        /// <summary>
        /// Sets a float value by index. This method overrides SetFloatByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <param name="value">Value to be set.</param>
		
        public override void SetFloatByIndex(int index, float value)
        {
			switch (index)
			{
                case 0:
					break;
                case 1:
					break;
                case 2:
					break;
                case 3:
					break;
				default: 
					base.SetFloatByIndex(index, value);
				 	return;
			}
			throw NVNamedValues.InvalidCast();
        }
		

        /// <summary>
        /// Returns a double value by index. This method overrides GetDoubleByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <returns>Value from a member by index.</returns>
		
        public override double GetDoubleByIndex(int index)
        {
			switch (index)
			{
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
				default: 
					return base.GetDoubleByIndex(index);
			}
            throw NVNamedValues.NoSuchValue();
        }
		

        /// <summary>
        /// Sets a double value by index. This method overrides SetDoubleByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <param name="value">Value to be set.</param>
		
        public override void SetDoubleByIndex(int index, double value)
        {
			switch (index)
			{
                case 0:
					break;
                case 1:
					break;
                case 2:
					break;
                case 3:
					break;
				default: 
					base.SetDoubleByIndex(index, value);
				 	return;
			}
			throw NVNamedValues.InvalidCast();
        }
		

        /// <summary>
        /// Sets a API enum value by index. This method overrides SetApiEnumByIndex of the base class.
        /// </summary>
        /// <param name="index">Index of value.</param>
        /// <param name="value">Value to be set.</param>
		
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
			// Enum values are rejected for fields 0 to 3 the same way as the primitive setters;
			// only other indexes reach the base class.
			switch (index)
			{
                case 0:
					break;
                case 1:
					break;
                case 2:
					break;
                case 3:
					break;
				default: 
					base.SetApiEnumByIndex(index, value);
				 	return;
			}
			throw NVNamedValues.InvalidCast();
        }
		
        /// <summary>
        /// Returns an clone object reference of the NVSurveyLine instance.
        /// </summary>
        /// <returns>An object reference to the clone of the NVSurveyLine instance.</returns>
        /// <exception cref="OutOfMemoryException">There is not enough memory to create a clone.</exception>
        public override Object Clone()
        {
            // Only Segments is replaced after the base copy; Id, Description and FeatureTypeId are
            // kept as base.Clone leaves them.
            NVSurveyLine clone = (NVSurveyLine)base.Clone();
			
            // A null list stays null on the clone instead of being passed to
            // ObjectUtilities.Clone. A non-null list is replaced so the clone doesn't keep a
            // reference to this instance's list.
            clone._Segments = (IList<NVSurveySegment>)(this._Segments != null ? ObjectUtilities.Clone(this._Segments) : null);
            return clone;
        }
		
        /// <summary>
        /// Serializes dynamic type fields. This function is used by the serialization mechanism.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        override public void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Base fields are written first; DeserializeFields reads them in the same order.
            base.SerializeFields(info, context);

			// Key names must match the ones read in DeserializeFields exactly, or the value is
			// lost when the record is read back.
			info.AddValue("Id", this._Id);
			info.AddValue("Description", this._Description);
			info.AddValue("FeatureTypeId", this._FeatureTypeId);
			// The list is written as stored, including null, and its elements must be serializable
			// too.
			info.AddValue("Segments", this._Segments);
        }

        /// <summary>
        /// Deserializes dynamic type fields. This function is used by the serialization mechanism.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        override public void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Base fields are read first, matching the order used when writing.
            base.DeserializeFields(info, context);

			// SerializationInfo.GetValue throws SerializationException if the key is missing, so
			// data written without one of these four keys can't be read back.
			this._Id = (Identifier)info.GetValue("Id", typeof(Identifier));
			// A stored null comes back as null, because the cast to String accepts it.
			this._Description = (String)info.GetValue("Description", typeof(String));
			this._FeatureTypeId = (Identifier)info.GetValue("FeatureTypeId", typeof(Identifier));
			// The stored object must cast to IList of NVSurveySegment, or this throws
			// InvalidCastException after the earlier fields are already set.
			this._Segments = (IList<NVSurveySegment>)info.GetValue("Segments", typeof(IList<NVSurveySegment>));
		}
    }
}
