using System;
namespace SelviZa.RenderingSample.Renderables.PointCloud
{
  /// <summary>
  /// Colorer intensity hue.
  /// The color mapping to the intensity is a random mapping from the hue color spectrum.
  /// You can adapt the luminance with the brightness member variable.
  /// </summary>
  public class ColorerIntensityRandom : ColorerIntensityBase
  {
    /// <summary>
    /// Constructor 
    /// </summary>
    /// <param name="minValue"> Mapping min value</param>
    /// <param name="maxValue"> Mapping max value</param>
    public ColorerIntensityRandom( Int16 minValue, Int16 maxValue )
      : base( minValue, maxValue )
    {
    }

    /// <summary>
    /// Color intensity random initialization
    /// </summary>
    protected override void InitializeColorTables()
    {
      // A two-entry table gets a fixed red-to-yellow pair instead of random hues.
      if ( this.ColorMapCount == 2 )
      {
        // creat red to yellow range for two entries
        this.ColorTable[0] = new Rgb( (Byte)255, (Byte)0, (Byte)0 );
        this.ColorTable[1] = new Rgb( (Byte)255, (Byte)255, (Byte)0 );
        return;
      }

      // normalize color table index
      double normalized = 0.667 / ( this.ColorMapCount - 1 );

      // The seed is the system time in seconds, so tables built within the same second share a
      // colour order, and later ones differ.
      Random random = new Random( (int)SelviZa.PrivateUtilities.Timer.SystemTimeSeconds );

      for ( int offset = 0; offset < this.ColorMapCount; ++offset )
      {
        // get randpm sample
        int rndOffeset = random.Next( 0, this.ColorMapCount - 1 );
        // Random.Next excludes its upper bound, so the last hue step (blue) is never chosen;
        // entries can repeat hues.
        double weight = normalized * rndOffeset;
        this.ColorTable[offset] = RgbaUtilities.FromHsv( weight, 1, this._Brightness ).Rgb;
      }
    }

    // brighness can be adapted by changing this member
    double _Brightness = 1;
  }
}
