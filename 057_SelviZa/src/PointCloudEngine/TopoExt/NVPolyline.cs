/*
 * Stores a planar polyline as a named-values object with two fields, a point list and a closed
 * flag, and exposes both by property and by numeric index. The static constructor builds a
 * name-to-index table from the type's field list once, and every instance returns that shared
 * table for lookups by name. The index-based getters and setters switch on 0 for the points and 1
 * for the flag, and hand any other index to the base class. The typed accessors reject whichever
 * of the two fields does not match their type. Clone deep-copies the point list, and the
 * serialization pair writes and reads both fields under their field names after the base fields.
 */
using System;
using System.Collections;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Tuples;
using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine.TopoExt
{
	/// <summary>
	/// Represents a polyline in the plane. A polyline is a sequence of line segments not self-intersecting.
	/// </summary>
  [Serializable]
  [TypeInfo("SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.TopoExt.Polyline", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
  [Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class NVPolyline : NVElementaryNamedValues
  {
		/// <summary>
		/// Type description built once from this class's attributes; the default constructor hands
		/// each instance a clone of it rather than this shared object.
		/// </summary>
		static private readonly TypeInfo _DefaultTypeInfo;
		/// <summary>
		/// Maps each field name to its position in the default TypeInfo's field list; the switch
		/// statements below assume that list puts Points at 0 and IsClosed at 1, as the Field
		/// attributes declare.
		/// </summary>
		static private readonly Hashtable _Indexes;

		static NVPolyline()
		{
			_DefaultTypeInfo	= TypeInfoFactory.GetTypeInfo(typeof(NVPolyline));
			_Indexes = new Hashtable();
			for (int i=0; i<_DefaultTypeInfo.Fields.Count; i++)
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
		}

#region Hashtable indexer for finding the index of a field

		/// <summary>
		/// Returns the static table, so all instances share one name-to-index map built from the
		/// default TypeInfo, even an instance constructed with a different TypeInfo.
		/// </summary>
		protected override Hashtable Indexes
		{
      get { return _Indexes; }
		}

#endregion

		/// <summary>
		/// Starts as null, and nothing in this class creates a list, so callers must assign one
		/// through Points or SetValueByIndex.
		/// </summary>
		IUniformValuesList<NVDouble3D> _Points; 
		bool _IsClosed;

		/// <summary>
		/// Initializes a new instance of the NVPolyline class.
		/// </summary>
		public NVPolyline () : this((TypeInfo)_DefaultTypeInfo.Clone(), false)
    {
    }

			/// <summary>
			/// Initializes a new instance of the NVPolyline class with the specified TypeInfo.
			/// </summary>
		public NVPolyline ( TypeInfo typeInfo ) : this( typeInfo, false )
    {
    }

    /// <summary>
    /// Both public constructors end here and forward the TypeInfo to the base class with true as
    /// the second argument.
    /// </summary>
    protected NVPolyline (TypeInfo typeInfo, bool fromSubclass): base( typeInfo, true )
    {	
    }

    /// <summary>
    /// 3D points of the polyline. All polyline points have the same Z-value.
    /// </summary>
    [Field("Points", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformValuesList< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D >", false)]
  	public IUniformValuesList<NVDouble3D> Points
    {
			get { return _Points; }
			set { _Points = value; }
    }
  

    /// <summary>
    /// <code>true</code> if the first and last point are equal.
    /// <code>false</code> if the first and last point of the polyline are different points.
    /// </summary>
    [Field("IsClosed", 1, ":boolean", false)]
    public bool IsClosed
    {
      get { return _IsClosed; }
      set { _IsClosed = value; }
    }

    /// <summary>
    /// Returns the point list for index 0 and the flag boxed as an object for index 1; any other
    /// index, including fields the base class defines, is resolved by the base implementation.
    /// </summary>
    public override object GetValueByIndex(int index)
    {
      switch (index)
      {
        case 0 :
          return Points;
        case 1 :
          return IsClosed;
      }

      return base.GetValueByIndex(index);
    }

    /// <summary>
    /// Set the value identified by the index given as parameter.
    /// </summary>
    /// <param name="index">Index of the value.</param>
    /// <param name="value">New value.</param>
    public override void SetValueByIndex(int index, object value)
    {
      switch (index)
      {
        case 0 :
          // The cast throws InvalidCastException if value is not an IUniformValuesList of
          // NVDouble3D; a null value passes the cast and clears the points.
          Points = (IUniformValuesList<NVDouble3D>)value;
          return;
        case 1 :
          // The boxed flag is passed to SetPrimitiveByIndex rather than cast and assigned here.
          SetPrimitiveByIndex(index, value);
          return;
      }

      base.SetValueByIndex(index, value);
    }
    
    /// <summary>
    /// Only index 1 holds a boolean; index 0 is a list with no boolean value, so it throws
    /// NoSuchValue instead of deferring to the base class.
    /// </summary>
    public override bool GetBooleanByIndex(int index)
    {
      switch (index)
      {
        case 0 :
          throw NoSuchValue();
        case 1 :
          return IsClosed;
      }

      return base.GetBooleanByIndex(index);
    }

    /// <summary>
    /// Index 1 assigns the flag directly, while index 0 throws InvalidCast because a boolean cannot
    /// become a point list.
    /// </summary>
    public override void SetBooleanByIndex(int index, bool value)
    {
      switch (index)
      {
        case 0 :
          throw InvalidCast();
        case 1 :
          IsClosed = value;
          return;
      }

      base.SetBooleanByIndex(index, value);
    }
    
    /// <summary>
    /// Neither field is a char, so both own indexes throw NoSuchValue; the byte, short, int, long,
    /// float and double getters below repeat this, letting only other indexes reach the base class.
    /// </summary>
    public override char GetCharByIndex(int index)
    {
      switch (index)
      {
        case 0 :
          throw NoSuchValue();
        case 1 :
          throw NoSuchValue();
      }

      return base.GetCharByIndex(index);
    }

    /// <summary>
    /// Both own indexes throw InvalidCast for a mismatched primitive type, the same pattern every
    /// typed setter follows down to SetApiEnumByIndex.
    /// </summary>
    public override void SetCharByIndex(int index, char value)
    {
      switch (index)
      {
        case 0 :
          throw InvalidCast();
        case 1 :
          throw InvalidCast();
      }

      base.SetCharByIndex(index, value);
    }

    public override byte GetByteByIndex(int index)
    {
      switch (index)
      {
        case 0 :
          throw NoSuchValue();
        case 1 :
          throw NoSuchValue();
      }

      return base.GetByteByIndex(index);
    }

    public override void SetByteByIndex(int index, byte value)
    {
      switch (index)
      {
        case 0 :
          throw InvalidCast();
        case 1 :
          throw InvalidCast();
      }

      base.SetByteByIndex(index, value);
    }


    public override short GetShortByIndex(int index)
    {
      switch (index)
      {
        case 0 :
          throw NoSuchValue();
        case 1 :
          throw NoSuchValue();
      }

      return base.GetShortByIndex(index);
    }

    public override void SetShortByIndex(int index, short value)
    {
      switch (index)
      {
        case 0 :
          throw InvalidCast();
        case 1 :
          throw InvalidCast();
      }

      base.SetShortByIndex(index, value);
    }

    public override int GetIntByIndex(int index)
    {
      switch (index)
      {
        case 0 :
          throw NoSuchValue();
        case 1 :
          throw NoSuchValue();
      }

      return base.GetIntByIndex(index);
    }

    public override void SetIntByIndex(int index, int value)
    {
      switch (index)
      {
        case 0 :
          throw InvalidCast();
        case 1 :
          throw InvalidCast();
      }

      base.SetIntByIndex(index, value);
    }
    
    public override long GetLongByIndex(int index)
    {
      switch (index)
      {
        case 0 :
          throw NoSuchValue();
        case 1 :
          throw NoSuchValue();
      }

      return base.GetLongByIndex(index);
    }

    public override void SetLongByIndex(int index, long value)
    {
      switch (index)
      {
        case 0 :
          throw InvalidCast();
        case 1 :
          throw InvalidCast();
      }

      base.SetLongByIndex(index, value);
    }

    public override float GetFloatByIndex(int index)
    {
      switch (index)
      {
        case 0 :
          throw NoSuchValue();
        case 1 :
          throw NoSuchValue();
      }

      return base.GetFloatByIndex(index);
    }

    public override void SetFloatByIndex(int index, float value)
    {
      switch (index)
      {
        case 0 :
          throw InvalidCast();
        case 1 :
          throw InvalidCast();
      }

      base.SetFloatByIndex(index, value);
    }

    public override double GetDoubleByIndex(int index)
    {
      switch (index)
      {
        case 0 :
          throw NoSuchValue();
        case 1 :
          throw NoSuchValue();
      }

      return base.GetDoubleByIndex(index);
    }

    public override void SetDoubleByIndex(int index, double value)
    {
      switch (index)
      {
        case 0 :
          throw InvalidCast();
        case 1 :
          throw InvalidCast();
      }

      base.SetDoubleByIndex(index, value);
    }

    /// <summary>
    /// Neither field is an enum, so both indexes reject ApiEnum values and only other indexes reach
    /// the base class.
    /// </summary>
    protected override void SetApiEnumByIndex(int index, ApiEnum value)
    {
      switch (index)
      {
        case 0 :
          throw InvalidCast();
        case 1 :
          throw InvalidCast();
      }

      base.SetApiEnumByIndex(index, value);
    }

    /// <summary>
    /// Creates a copy of this object. This is a deep copy which clones all objects referenced by this NVPolyline instance.
    /// </summary>
    /// <returns>Reference to the cloned object.</returns>
    public override object Clone()
    {
      // base.Clone produces the copy; only the point list is replaced afterwards.
      NVPolyline _nv_Polyline = (NVPolyline)base.Clone();
      // Swaps in a separate copy from ObjectUtilities.Clone so that editing the clone's points
      // leaves this polyline's points unchanged; a null list stays null.
      _nv_Polyline._Points = _Points == null ? null : (IUniformValuesList<NVDouble3D>)ObjectUtilities.Clone(_Points);
      return _nv_Polyline;
    }

    #region ISerializable Members

    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeFields (SerializationInfo info, StreamingContext context)
    {
      // Base fields are written first, matching the order in which DeserializeFields reads them.
      base.SerializeFields(info, context);
      // These entry names must match the strings read in DeserializeFields; renaming either side
      // breaks reading data written by the other.
      info.AddValue("Points", _Points);
      info.AddValue("IsClosed", _IsClosed);
    }

    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeFields (SerializationInfo info, StreamingContext context)
    {
      base.DeserializeFields(info, context);
      // SerializationInfo.GetValue throws SerializationException if no Points entry exists; a null
      // that was written comes back as null.
      _Points = (IUniformValuesList<NVDouble3D>)info.GetValue("Points", typeof(IUniformValuesList<NVDouble3D>));
      _IsClosed = info.GetBoolean("IsClosed");

    }

    #endregion
  }
}
