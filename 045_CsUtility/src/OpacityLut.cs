/*
 * Precomputes a byte table that maps a dot product in 0..1 to an opacity of 255*(1 - dot^gamma).
 * Lookups scale the dot product to an index and clamp it to the table.
 */
namespace CsUtility {
  public class OpacityLut {
    private const double _OpacityLutOffset = 0.0;
    private readonly double _OpacityLutScale = 1.0;
    private readonly byte[] _OpacityLut;


    public byte LookupOpacityFromDotproduct(double dotProd) {
      double val = _OpacityLutScale * (dotProd - _OpacityLutOffset);
      // With the default 1024 entries the scale is 1023. A dot product of 0.5 gives 511.5,
      // truncated to index 511, which holds about 61. Values past either end use the first or last
      // entry.
      int indx = (int)val;
      if (indx >= _OpacityLut.Length)
        return _OpacityLut[_OpacityLut.Length - 1];
      if (indx < 0)
        return _OpacityLut[0];
      return _OpacityLut[indx];
    }

    private static byte OpacityFromDotproduct(double gamma, double dotProd) {
      double val = 1 - System.Math.Pow(dotProd, gamma);
      byte b = (byte)(255 * System.Math.Min(1, val));
      return b;
    }

    public OpacityLut()
            : this(0.4, 1024) {
    }

    public OpacityLut(double gamma, int lutSize) {
      this._OpacityLut = new byte[lutSize];

      // Equally spaced dotprod values between DotProdOffset and (1 + DotProdOffset)
      double divisor = 1.0 / (lutSize - 1);
      for (int i = 0; i < lutSize; i++) {
        double dotProd = i * divisor;
        byte opacity = OpacityFromDotproduct(gamma, dotProd);
        this._OpacityLut[i] = opacity;
      }
      _OpacityLutScale = 1.0 / divisor;
    }

  }
}
