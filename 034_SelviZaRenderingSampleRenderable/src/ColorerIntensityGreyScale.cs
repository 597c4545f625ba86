using System;


namespace SelviZa.RenderingSample.Renderables.PointCloud
{
  /// <summary>
  /// Colorer init greyscale from black to white. Gamma can be used to increase/decrease the contrast.
  /// Color and color1 are used to set the darkest and brightest value that is used from the colorTable.
  /// Default is the full scale from black to white.
  /// </summary>
  public class ColorerIntensityGreyScale : ColorerIntensityBase
  {
    /// <summary>
    /// Constructor 
    /// </summary>
    /// <param name="minValue"> Mapping min value</param>
    /// <param name="maxValue"> Mapping max value</param>
    public ColorerIntensityGreyScale( Int16 minValue, Int16 maxValue )
      : base( minValue, maxValue )
    {
    }

    /// <summary>
    /// Colorer init greyscale from black to white. Gamma factor can be used to apply non linear contrast.
    /// Color and color1 are used to set the darkest and brightest value that is used from the colorTable.
    /// </summary>
    protected override void InitializeColorTables()
    {
      // normalize color table index
      double normalized = 1d / ( this.ColorMapCount - 1 );

      // Weights run from 0 at the first entry to 1 at the last, so the table spans the full
      // Color0..Color1 range.
      for ( int offset = 0; offset < this.ColorMapCount; ++offset )
      {
        double weight = normalized * offset;

        // apply gamma correction
        if ( _Gamma != 1 )
        { 
          // A gamma below 1 lifts the darker weights: with 0.4, a weight of 0.5 becomes about
          // 0.76.
          weight = Math.Pow( weight, _Gamma );
        }

        // scale it to the COLOR0-COLOR1 range and convert it to Byte
        double backToByte = ((double)255 * (_Color0 + weight * (_Color1 - _Color0) ) );

        // truncate it to Byte
        Byte backToByteClamped = (Byte)backToByte;

        // With Color0 0.1 and Color1 1, the first entry is grey 25 and the last is 255; the cast
        // truncates rather than rounds.
        this.ColorTable[offset] = new Rgb( backToByteClamped, backToByteClamped, backToByteClamped );
      }
    }

    // gamma value
    double _Gamma = 0.4;

    // base value. Range [0.0, 1.0]
    double _Color0 = 0.1;

    // max value. Range [0.0, 1.0]
    double _Color1 = 1;
  }
}
