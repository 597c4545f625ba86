#region Using Directives

using System;

#endregion

namespace SelviZa.ApiFramework.Core
{
  /// <summary>
  /// Describes a field used in a server response (column, function argument, return value)
  /// </summary>
  [AttributeUsage(AttributeTargets.Property, AllowMultiple=false, Inherited=false)]
  public sealed class FieldAttribute : Attribute
  {
    #region Public Methods
    /// <summary>
    /// MaxValue and TransformType stay null unless set as named arguments in the attribute usage.
    /// </summary>
    public FieldAttribute(string name, int index, string type, bool isNullable)
    {
      mName       = name;
      mIndex      = index;
      mType       = type;
      mIsNullable = isNullable;
      mLength     = null;
    }
    #endregion Public Methods

    #region Public Properties
    /// <summary>
    /// Gets the name of the field
    /// </summary>
    public string Name
    {
      get { return mName; }
    }

    /// <summary>
    /// Gets the index of the field
    /// </summary>
    public int Index
    {
      get { return mIndex; }
    }

    /// <summary>
    /// Gets the type of the field
    /// </summary>
    public string Type
    {
      get { return mType; }
    }
    
    /// <summary>
    /// Gets whether the field can contain a null value
    /// </summary>
    public bool IsNullable
    {
      get { return mIsNullable; }
    }
    
    /// <summary>
    /// Gets the length of the field if a length is
    /// specified; otherwise, null
    /// </summary>
    public int? Length
    {
      get { return mLength; }
    }

    /// <summary>
    /// Gets or sets a value in the index range 0..Infinity if a length is
    /// specified; otherwise, -1
    /// </summary>
    public int PrimitiveLength
    {
      get 
      {
        if (!mLength.HasValue) return -1;
        return mLength.Value;
      }
      // Zero counts as "no length" too, so setting 0 or any negative value reads back as -1 here
      // and as null from Length.
      set
      {
        // Don't allow negative lengths
        mLength = value <= 0 ? (int?) null : (int?) value;
      }
    }

    /// <summary>
    /// Gets a value that limits the maximum value that should be used
    /// to set the property if a limit is specified; otherwise, null
    /// </summary>
    public int? MaxValue
    {
      get { return mMaxValue; }
    }

    /// <summary>
    /// Gets or sets a value in the index range 0..Infinity that limits the
    /// maximum value that should be used to set the property; otherwise, -1
    /// </summary>
    public int PrimitiveMaxValue
    {
      get
      {
        if (!mMaxValue.HasValue) return -1;
        return mMaxValue.Value;
      }
      // As with PrimitiveLength, 0 and negatives clear the limit, so setting 0 reads back as -1
      // rather than 0.
      set
      {
        // Don't allow negative limits
        mMaxValue = value <= 0 ? (int?)null : (int?)value;
      }
    }

    /// <summary>
    /// Gets or sets the field's transform type
    /// </summary>
    public string TransformType
    {
      // Null when no transform type was given in the attribute usage.
      get { return mTransformationType; }
      set { mTransformationType = value; }
    }
    #endregion Public Properties

    #region Fields
    private string mName;
    private int mIndex;
    private string mType;
    private bool mIsNullable;
    private int? mLength;
    private int? mMaxValue;
    private string mTransformationType;
    #endregion Fields
  }
}
