using System;


namespace SelviZa.RenderingSample.Renderables.PointCloud
{
  /// <summary>
  /// Colorer intensity hue.
  /// Intensity value is used to achieve the color from the hue color spectrum.
  /// You can adapt the luminance with the brightness member variable.
  /// </summary>
  public class ColorerIntensityHue : ColorerIntensityBase
  {
    /// <summary>
    /// Constructor 
    /// </summary>
    /// <param name="minValue"> Mapping min value</param>
    /// <param name="maxValue"> Mapping max value</param>
    public ColorerIntensityHue( Int16 minValue, Int16 maxValue )
      : base( minValue, maxValue )
    {
    }

    /// <summary>
    /// Colorer intensity hue initialization.
    /// </summary>
    protected override void InitializeColorTables()
    {
      // normalize color table index (intervall from 0 to 0.667 -> red - blue)
      double normalized = 0.667 / ( this.ColorMapCount - 1 );

      // The hue weight runs from 0 to 0.667, red to blue, so the two ends of the range never share
      // a colour.
      for ( int offset = 0; offset < this.ColorMapCount; ++offset )
      {
        double weight = normalized * offset;
        // Saturation is fixed at 1; only the brightness field changes the value component.
        this.ColorTable[offset] = RgbaUtilities.FromHsv( weight, 1, this._Brightness ).Rgb;
      }
    }

    // brighness can be adapted by changing this member
    double _Brightness = 1;
  }
}
