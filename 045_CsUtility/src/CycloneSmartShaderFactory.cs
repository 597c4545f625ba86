using System.Collections.Generic;
using SelviZa.Toolkits.Rendering;
using SelviZa.ApiFramework.Core;

namespace CsUtility
{
    /// <summary>
    /// A concrete implementation of the IShaderFactory interface
    /// which is more finely tuned for streaming data consisting of
    /// the fields Xyz, Intensity and Timestamp.
    /// </summary>
    public class CycloneSmartShaderFactory : IShaderFactory
    {
        private float _NormalLength;
        private bool  _Forcegl11;
        
        /// <summary>
        /// The normal length and the GL 1.1 flag are passed unchanged to every shader this factory
        /// creates.
        /// </summary>
        public CycloneSmartShaderFactory (float normalLength, bool forcegl11)
        {
            _NormalLength = normalLength;
            _Forcegl11    = forcegl11;
        }

        #region IShaderFactory Members
        public IShader CreateShader(
            byte[] pointData,
            IList<FieldBuffer> shadingBuffers,
            ProcessedBlockHeaderInfo blockEncoding,
            int pointCount
            )
        {
            CyclonePointShader retShader 
                = new CyclonePointShader(_NormalLength, _Forcegl11,
                                         pointData, shadingBuffers, 
                                         blockEncoding, pointCount);
            return retShader;
        }

        #endregion
    }
}
