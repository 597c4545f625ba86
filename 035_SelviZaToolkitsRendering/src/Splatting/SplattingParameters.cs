/*
 * Holds the splat radius, the meters-to-pixels factor and the ortho flag, all fixed at
 * construction. Since every field is readonly, the shallow MemberwiseClone in Clone yields an
 * independent, equal copy.
 */
namespace SelviZa.Toolkits.Rendering.Splatting
{
    public class SplattingParameters : System.ICloneable
    {
        readonly double _SplatRadius;
        readonly double _MetersToPixels;
        readonly bool _OrthoMode;

        public SplattingParameters(double splatRadius, double metersToPixels, bool orthoMode)
        {
            _OrthoMode = orthoMode;
            _SplatRadius = splatRadius;
            _MetersToPixels = metersToPixels;
        }

        /// <summary>
        /// Radius in pixels
        /// </summary>
        public double SplatRadius
        {
            get { return _SplatRadius; }
        }

        public double MetersToPixels
        {
            get { return _MetersToPixels; }
        }

        public bool OrthoMode
        {
            get { return _OrthoMode; }
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// An all-zero default; the field is static but not readonly, so it can be replaced.
        /// </summary>
        public static SplattingParameters Default = new SplattingParameters ( 0, 0, false ) ;
    }

}
