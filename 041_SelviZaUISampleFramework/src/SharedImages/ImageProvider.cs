using System.Collections.Generic;
using System.Drawing;

namespace SelviZa.UISample.SharedImages
{
    /// <summary>
    /// Supplies the images of tools and menu items that no resource assembly holds. The shared
    /// image set is not shipped, so every id gets a blank 16 x 16 placeholder bitmap.
    /// </summary>
    public class ImageProvider
    {
        /// <summary>
        /// Gets the image with the given id; the same id always gives the same image.
        /// </summary>
        /// <param name="imageId">The image id named in the configuration.</param>
        /// <returns>The image.</returns>
        public Image GetImage(string imageId)
        {
            Image image;
            if (!_Images.TryGetValue(imageId, out image))
            {
                image = new Bitmap(16, 16);
                _Images.Add(imageId, image);
            }
            return image;
        }

        private readonly Dictionary<string, Image> _Images = new Dictionary<string, Image>();
    }
}
