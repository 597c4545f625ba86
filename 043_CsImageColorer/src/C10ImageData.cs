using System.ComponentModel;
using SelviZa.TruViewPublish.API.Interface;

namespace CsImageColorer
{
    /// <summary>
    /// Container for <see cref="ICyImage"/> data.
    /// </summary>
    public class C10ImageData
    {
        /// <summary>
        /// Raw ImageData.
        /// </summary>
        public byte[] PixelData;
        /// <summary>
        /// Camera Model.
        /// </summary>
        public ICyImpPerspectiveCameraModel CameraModel;

        /// <summary>
        /// Width of the image in Pixel.
        /// </summary>
        public int Width;
        /// <summary>
        /// Height of the image in Pixel.
        /// </summary>
        public int Height;
        
        /// <summary>
        /// Inits a new <see cref="C10ImageData"/>.
        /// </summary>
        /// <param name="imagedata">Raw image data.</param>
        /// <param name="cameraModel">Camera Model.</param>
        /// <param name="width">Width of the image in Pixel.</param>
        /// <param name="height">Height of the image in Pixel.</param>
        public C10ImageData(byte[] imagedata,
                             ICyImpPerspectiveCameraModel cameraModel,
                             int width,
                             int height)
        {
            // Stores references only; the arrays and model are not copied.
            this.PixelData =  imagedata;
            this.CameraModel = cameraModel;
            this.Width = width;
            this.Height = height;
        }
    }
}
