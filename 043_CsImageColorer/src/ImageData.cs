namespace CsImageColorer
{
    /// <summary>
    /// An image buffer plus its size; the constructor assumes RGB, 3 bytes per pixel.
    /// </summary>
    public class ImageData
    {
        public ImageData(int width, int height, byte[] pixelData)
        {
            Width = width;
            Height = height;
            PixelData = pixelData;
            ColorFormat = Colorformat.FormatRgb;

        }

        /// <summary>
        /// Gets/sets the coloring format.
        /// </summary>
        public Colorformat ColorFormat
        {
            get;
            set;
        }
        /// <summary>
        /// Ges/sets the image width in pixel.
        /// </summary>
        public int Width
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the image height in pixel.
        /// </summary>
        public int Height
        {
            get;
            set;
        }
        /// <summary>
        /// Gets/sets the pixel data.
        /// </summary>
        public byte[] PixelData
        {
            get;
            set;
        }
    }
}
