using System;

namespace SelviZa.RenderingSample.Renderables.PointCloud
{

  /// <summary>
  /// Basic implementation of the point cloud colorer interface: IColorerLookupTable and GetColorTable
  /// </summary>
  public abstract class ColorerIntensityBase : IColorerLookupTable
  {
    /// <summary>
    /// Constructor 
    /// </summary>
    /// <param name="minValue"> Mapping min value</param>
    /// <param name="maxValue"> Mapping max value</param>
    public ColorerIntensityBase( Int16 minValue, Int16 maxValue )
    {
      // SetMappingRange calls the abstract InitializeColorTables, so a derived class's table is
      // filled before that class's constructor body runs; only field initializers are already set.
      SetMappingRange( minValue, maxValue );
    }

    /// <summary>
    /// Number of colors in the map
    /// </summary>
    protected int ColorMapCount
    {
      get { return this._ColorMapCount; }
    }

    /// <summary>
    /// Color lookup table
    /// </summary>
    protected Rgb[] ColorTable
    {
      get { return this._ColorTable; }
    }

    /// <summary>
    /// Setup colors for a renderable based on the intensity range
    /// </summary>
    /// <param name="minValue"> Minimum intensity value in the renderable.</param>
    /// <param name="maxValue"> max intensit value in the renderable</param>
    public void SetMappingRange( Int16 minValue, Int16 maxValue )
    {
      // The arguments may come in either order; min and max are swapped into place here.
      this._MinMappedValue = Math.Min( minValue, maxValue );
      this._MaxMappedValue = Math.Max( minValue, maxValue );

      // Int16 operands are held in Int32, so a full range of -32768..32767 gives 65536 entries
      // without overflow.
      int mappedValueCount = this._MaxMappedValue - this._MinMappedValue + 1;
      // At least two entries are kept, so a single-value range (min == max) still gets a
      // two-colour table and derived classes never divide by zero in ColorMapCount - 1.
      this._ColorMapCount = Math.Max( 2, mappedValueCount );

      this._ColorTable = new Rgb[this._ColorMapCount];

      // call derived classes color table initialization
      this.InitializeColorTables();
    }

    /// <summary>
    /// Associate a color with an intensity value.
    /// </summary>
    /// <param name="intensity"> Point intensity</param>
    /// <returns></returns>
    public Rgb Color( Int16 intensity )
    {
      // The intensity must lie within the mapped range; an intensity below the minimum or above
      // the maximum falls outside the table and throws. For min 100, intensity 100 reads entry 0.
      return _ColorTable[intensity - this._MinMappedValue];
    }

    /// <summary>
    /// Index of entry in the color table holding the color for the given intensity
    /// </summary>
    /// <param name="intensity"> Point intensity</param>
    /// <returns></returns>
    public int ColorIndex( Int16 intensity )
    {
      return intensity - this._MinMappedValue;
    }

    /// <summary>
    /// Gets the color table for direct color look up.
    /// </summary>
    /// <returns> Color table for direct color look up.</returns>
    public Rgb[] GetColorTable()
    {
      return this._ColorTable;
    }

    /// <summary>
    /// Offset into the GetColorTable array
    /// </summary>
    public int IntensityIndexOffset
    {
      // Adding this offset to a raw intensity gives its table index, the same value ColorIndex
      // returns. For min -5 the offset is 5, so intensity -5 maps to entry 0.
      get { return  -this._MinMappedValue; }
    }

    /// <summary>
    /// Base class method to initialize color tables. Derived classes implement their specific initialization. 
    /// </summary>
    protected abstract void InitializeColorTables();

    // color table count
    private Int32 _ColorMapCount;

    // lowest mapped intensity value
    private Int32 _MinMappedValue;

    // highest mapped intensity value
    private Int32 _MaxMappedValue;

    // color table
    private Rgb[] _ColorTable;
  }
}
