/*
 * Decodes a .j2x or .raw camera image into an RGB byte buffer, rectifies it through the native
 * file reader, and pairs it with a perspective camera model built from the reader's camera
 * position. ReadC10Image drives the sequence. ReadImageData decodes the file, using ReadRgbFile
 * for raw input. The reader then rectifies the pixels. CreateTransform2 and SetFromAffMatrix turn
 * the rotation and translation into a Transform, and FlipRgb swaps the red and blue bytes.
 * Rectification state lives in the native reader across calls: bFirst sets it up and bLast
 * releases it.
 */
using System;
using System.IO;

using SelviZa.PointCloudEngine.Codecs.C10.Native;
using SelviZa.PointCloudEngine.Codecs.C10Image.StringTable;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.Codecs.C10;
using SelviZa.Exceptions;
using SelviZa.TruViewPublish.API.Interface;
using SelviZa.TruViewPublish.API.CoClass;

namespace CsImageColorer
{
    public class C10ImageReader
    {
        /// <summary>
        /// Returns rectified pixels, their size and a camera model for one file. In a series of
        /// images, pass bFirst only on the first call and bLast only on the last, because
        /// InitRectify and FreeRectify bracket the whole series. A single image passes both as
        /// true.
        /// </summary>
        public C10ImageData ReadC10Image(string imageFileName, bool bFirst, bool bLast)
        {
            byte[] rgb_image = null;
            using (C10ImageFileReader ifr = new C10ImageFileReader(imageFileName))
            {
                // GetTempFileName creates a real temporary file. The finally block deletes it
                // whether decoding succeeds or throws, and the using block then disposes the
                // reader.
                string rgbFileName = Path.GetTempFileName();
                try
                {
                    Int32 width = 0, height = 0;
                    rgb_image = ReadImageData(ifr, imageFileName, rgbFileName, true, ref width, ref height);
                    // An unsupported extension leaves width and height at 0, so this check also
                    // turns an unknown file type into an exception.
                    if (height <= 0 || width <= 0)
                    {
                        string exMsg = C10ImageString.GetErrorMessage(-1);
                        throw new Exception(exMsg);
                    }

                    // Rectification init
                    if(bFirst)
                        ifr.InitRectify();

                    // Runs for every image, unlike InitRectify and FreeRectify.
                    ifr.InitImageAngles();

                    byte[] methodResult = new byte[rgb_image.Length];
                    ifr.RectifyImageData(rgb_image, methodResult);

                    // Rotation und Translation holen
                    CameraPos cp = ifr.GetCameraPos();

                    CyImpPerspectiveCameraModel camera = new CyImpPerspectiveCameraModel();

                    // cp.r is read as a row-major 3x3 rotation and cp.t as the translation of the
                    // world-to-camera transform.
                    Transform t =CreateTransform2(cp.r, cp.t);
                    camera.WorldToCameraTransform = t;

                    if (bLast)
                        ifr.FreeRectify();

                    // Swaps the first and third byte of each 3-byte pixel of the rectified buffer
                    // before it is stored.
                    FlipRgb(ref methodResult, width, height);
                    rgb_image = methodResult;
                    Vector2D opticalCenter = new Vector2D(cp.center);
                    camera.HorizontalScale = 1;
                    camera.PixelScale = new Vector2D(1.0);
                    camera.SetPixelCount(width, height);
                    camera.FocalLength = cp.focalLength;
                    camera.ImageCenter = opticalCenter;
                    C10ImageData img = new C10ImageData(rgb_image, camera, width, height);
                    return img;
                }
                finally
                {
                    System.IO.File.Delete(rgbFileName);
                }
            }
        }

        /// <summary>
        /// Builds a 3x4 affine matrix whose left 3x3 block is r read row by row, with r[0..2]
        /// forming row 0, and whose last column is t. It then converts the matrix to a Transform. r
        /// needs 9 entries and t needs 3.
        /// </summary>
        public static Transform CreateTransform2(double[] r, double[] t)
        {
            Matrix3x4 matrix = new Matrix3x4();
            SetAt(ref matrix, 0, 0, r[0]);
            SetAt(ref matrix, 0, 1, r[1]);
            SetAt(ref matrix, 0, 2, r[2]);
            SetAt(ref matrix, 0, 3, t[0]);

            SetAt(ref matrix, 1, 0, r[3]);
            SetAt(ref matrix, 1, 1, r[4]);
            SetAt(ref matrix, 1, 2, r[5]);
            SetAt(ref matrix, 1, 3, t[1]);

            SetAt(ref matrix, 2, 0, r[6]);
            SetAt(ref matrix, 2, 1, r[7]);
            SetAt(ref matrix, 2, 2, r[8]);
            SetAt(ref matrix, 2, 3, t[2]);
            Transform t1 =SetFromAffMatrix(matrix);
            return t1;
        }

        public static Transform SetFromAffMatrix(Matrix3x4 m)
        {
            // The scale is fixed at 1.0, so the transform only rotates and translates.
            return new Transform(new Quaternion(m.Matrix), m.TranslationVector, 1.0);
        }

        /// <summary>
        /// Four entries per row, so cell (1,3) lands at index 7.
        /// </summary>
        private static void SetAt(ref Matrix3x4 mat, int row, int col, double value)
        {
            // c-style
            mat[row * 4 + col] = value;
        }

        #region Read_image_data
        /// <summary>
        /// method for reading .j2x and .raw images
        /// </summary>
        /// <param name="imageFileReader"></param>
        /// <param name="imageFileName"></param>
        /// <param name="rgbFileName"></param>
        /// <param name="decodeInMemory"></param>
        /// <param name="rWidth"></param>
        /// <param name="rHeight"></param>
        /// <returns></returns>
        private static byte[] ReadImageData(C10ImageFileReader imageFileReader, string imageFileName, string rgbFileName, bool decodeInMemory, ref Int32 rWidth, ref Int32 rHeight)
        {
            byte[] rgb_image = null;
            // Only .j2x and .raw are decoded, compared case-insensitively. Anything else returns
            // null with the size untouched.
            string extension = Path.GetExtension(imageFileName).ToLower();
            if (extension == ".j2x")
            {
                if (!decodeInMemory)
                {
                    imageFileReader.JpegToRgb(rgbFileName, null, 0, 0, 1000, 1);
                }
                else
                {
                    // The in-memory decode is handed rWidth*rHeight*3 for a 1920 x 1920 RGB image.
                    // The real size is read back from the reader below.
                    rWidth = 1920;//set default values
                    rHeight = 1920;
                    rgb_image = imageFileReader.J2KtoRgbMemory(0, 0, 100, 1, rWidth * rHeight * 3);
                }

                rWidth = imageFileReader.Width();
                rHeight = imageFileReader.Height();
            }
            else if (extension == ".raw")
            {
                // Must come before ReadRgbFile, which sizes its read from the reader's Width and
                // Height and skips GetHeaderSize bytes.
                imageFileReader.ReadRgbFileHeader(imageFileName);
                if (!decodeInMemory)
                {
                    imageFileReader.RawToRGB(rgbFileName, 1);
                }
                else
                {
                    // Raw input is read at one byte per pixel and converted to RGB in memory.
                    byte[] raw_buffer = ReadRgbFile(imageFileReader, imageFileName, 1);
                    rgb_image = imageFileReader.RawMemoryToRgbMemory(raw_buffer, 1);
                }

                rWidth = imageFileReader.Width();
                rHeight = imageFileReader.Height();
            }
            else
                return rgb_image;

            // On the file path, the decoder wrote an RGB file with its own header. That header is
            // parsed before three bytes per pixel are read.
            if (!decodeInMemory)
            {
                //  read rgb image data
                imageFileReader.ReadRgbFileHeader(rgbFileName);
                rgb_image = ReadRgbFile(imageFileReader, rgbFileName, 3);
            }
            return rgb_image;
        }
        #endregion

        #region Read_rgb_file
        /// <summary>
        /// Reads Width*Height*bytePerPixel bytes after the header, using the size from the latest
        /// ReadRgbFileHeader call. A 100 x 50 raw image at 1 byte per pixel needs 5,000 bytes. A
        /// single Read returning fewer throws IllegalArgumentException.
        /// </summary>
        private static byte[] ReadRgbFile(C10ImageFileReader imageFileReader, string rgbFilePath, int bytePerPixel)
        {
            using (FileStream fs = File.Open(rgbFilePath, FileMode.Open))
            {
                fs.Seek(imageFileReader.GetHeaderSize(), SeekOrigin.Begin);
                using (BinaryReader reader = new BinaryReader(fs))
                {
                    int size = imageFileReader.Width() * imageFileReader.Height() * bytePerPixel;
                    byte[] rgbbuffer = new byte[size];
                    int len = reader.Read(rgbbuffer, 0, size);
                    if (len == size)
                    {
                        return rgbbuffer;
                    }
                    else
                    {
                        string exMsg = C10ImageString.GetErrorMessage(-1);
                        throw new IllegalArgumentException(exMsg);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// pInput must hold at least width*height*3 bytes. The swap works in place through a pinned
        /// pointer.
        /// </summary>
        private static unsafe void FlipRgb(ref byte[] pInput, int width, int height)
        {
            fixed (byte* pData = &pInput[0])
            {
                byte* p = pData;
                for (int i = 0; i < width * height; i++)
                {
                    byte swap = *p;
                    *p = *(p + 2);
                    *(p + 2) = swap;
                    p += 3;
                }
            }
        }

        /// <summary>
        /// Creates or overwrites fname with the whole buffer.
        /// </summary>
        private static void WriteFile(byte[] pbuffer, string fname)
        {
            using (FileStream fs = File.Open(fname, FileMode.Create))
            {
                using (BinaryWriter writer = new BinaryWriter(fs))
                {
                    writer.Write(pbuffer);
                    writer.Close();
                }
            }
        }
    }
}
