using System;
using System.Collections.Generic;
using System.Linq;
using SelviZa.LinearAlgebra;
using SelviZa.TruViewPublish.API.Interface;
using SelviZa.TruViewPublish.API.CoClass;
using SelviZa.PointCloudEngine.Codecs.C10Image.StringTable;
using SelviZa.Exceptions;

namespace CsImageColorer
{
    /// <summary>
    /// Original images.
    /// </summary>
    public class C10Image
    {
        /// <summary>
        /// Camera model.
        /// </summary>
        private ICyImpPerspectiveCameraModel _cameraModel;
        
        /// <summary>
        /// Gets the width of the image
        /// </summary>
        public int Width
        {
            // Level 0 must have been set, otherwise the dictionary throws KeyNotFoundException.
            get { return _ImageData[0].Width; }
        }

        /// <summary>
        /// Gets the height of the image.
        /// </summary>
        public int Height
        {
            get { return _ImageData[0].Height; }
        }

        /// <summary>
        /// The image can be stored in different levels - the cropped and 1/2, 1/4 or 1/8 image.
        /// </summary>
        private IDictionary<int, ImageData> _ImageData = new Dictionary<int, ImageData>();

        /// <summary>
        /// Sets the pixel data for the given level.
        /// </summary>
        /// <param name="level"></param>
        public void SetPixelData(int height, int width, byte[] pRgbData, int level)
        {
            _ImageData[level] = new ImageData(width, height, pRgbData);
        }

        /// <summary>
        /// gets the pixel data for the given level.
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public ImageData GetPixelData(int level)
        {
            // Throws KeyNotFoundException for a level that was never created, which includes
            // levels skipped in CreateImage.
            return _ImageData[level];
        }

        /// <summary>
        /// Gets or sets the camera model of the image.
        /// </summary>
        public ICyImpPerspectiveCameraModel CameraModel
        {
            get { return _cameraModel; }
            set { _cameraModel = value; }
        }

        /// <summary>
        /// Gets the image data.
        /// </summary>
        /// <param name="applyCameraModel">If true the image is corrected by the camera model information.</param>
        /// <param name="applyBrightnessAndContrast">If true the image is transformed according to the applied brightness- and contrast values.</param>
        /// <param name="level">The image level.</param>
        /// <returns>The image data.</returns>
        public ImageData GetPixelData(bool applyCameraModel, bool applyBrightnessAndContrast, int level, Int16[] pDistortedCoords)
        {
            ImageData data = GetPixelData(level);

            CyImpPerspectiveCameraModel model = (CyImpPerspectiveCameraModel)CameraModel;
            // A supplied coordinate grid always forces correction; without one, correction needs
            // applyCameraModel and a set camera model that asks for distortion correction. The
            // cast means CameraModel must be a CyImpPerspectiveCameraModel, otherwise
            // InvalidCastException.
            bool applyDistortion = (pDistortedCoords == null && (!applyCameraModel || !CameraModel.IsSet() || !model.CorrectForDistortions())) ? false : true;

            int rows = data.Height;
            int columns = data.Width;  

            byte[] pCorrectedData;

            if (applyDistortion)
            {
                int count = data.Width * data.Height;
                pCorrectedData = ImageUtils.AllocatePixelData(count, Colorformat.FormatRgb);

                int pixelColumns = CameraModel.PixelCount[1];
                if (pixelColumns == 0)
                    pixelColumns = rows;

                // Ratio of this level's height to the model's pixel count, for example 0.25 at
                // level 2 for a 1920-row model. A zero pixel count falls back to scale 1.
                double scale = (double)rows / (double)pixelColumns;

                // This dereferences pDistortedCoords, so reaching here with a null grid would
                // throw.
                ImageUtils.CorrectDistortion(data.PixelData, ref pCorrectedData, rows, columns, scale, pDistortedCoords, Colorformat.FormatRgb);
            }
            else
            {
                // With no correction the level's own buffer is shared, not copied.
                pCorrectedData = data.PixelData;
            }

            ImageData pImageData = new ImageData(data.Width, data.Height, pCorrectedData);
            return pImageData;
        }

        /// <summary>
        /// Creates an image from the c10image data.
        /// </summary>
        /// <param name="data">The c10image data.</param>
        /// <returns>The image.</returns>
        public static C10Image CreateImage(C10ImageData data)
        {
            // The camera model is shared with data, not cloned.
            C10Image img = new C10Image();
            img.CameraModel = data.CameraModel;

            // add cropped image data as level 0
            img.SetPixelData(data.Height, data.Width, data.PixelData, 0);

            //  create 1/2, 1/4 and 1/8 image
            for (int level = 1; level < 4; level++)
            {
                int height = data.Height >> level;
                int width = data.Width >> level;

                // Levels are only built while both dimensions divide exactly by 2^level. The first
                // uneven level stops the loop, so later levels are missing as well.
                if ((height << level) != data.Height || (width << level) != data.Width)
                {
                    break;
                }

                byte[] pRGBData = ImageUtils.ScaleImage(data.PixelData, data.Width, data.Height, width, height, 3);

                img.SetPixelData(height, width, pRGBData, level);
            }

            return img;
        }
    }
}
